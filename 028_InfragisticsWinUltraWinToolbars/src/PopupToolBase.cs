using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Abstract base class for toolbar tools that can have a "Popup" displayed when the tool is activated. The base class handles positioning, displaying, and closing the Popup.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// <b>Note:</b> Only classes that descend from PopupToolBase can be instantiated; PopupToolBase itself is abstract.
    /// </para>
    /// </remarks>
    public abstract class PopupToolBase : ToolBase, IPopupItem, IKeyTipContainer, IKeyTipProviderWithDelay, IKeyTipProvider
    {
        #region Private Members

        private MenuAgentBase menuAgent;

        private UltraToolbar popupToolbar;

        private PopupToolExtraSharedProps serializedProps = null;
        private bool isProcessingMnemonic = false;
        private SegmentedButtonKeyTipProvider segmentedButtonKeyTipProvider;
        private const string DefaultKeyTipForSegmentedButton = null;
        private EventHandler activateDelayCompleteDelegate;

        private bool submenuAnimationActive = true;


        #endregion PrivateMembers

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">The key of the tool.</param>
        protected PopupToolBase(string key) : base(key)
        {
        }

        /// <summary>
        /// Constructor used during deserialization to initialize a new instance.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Serialization context.</param>
        protected PopupToolBase(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Deserialized values are parked in SerializedProps rather than in the shared props,
            // because the shared props of the tool are not available until Initialize runs. Entry
            // names not matched by a case below are skipped, and each read falls back to the value
            // already cached.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;
                switch (entry.Name)
                {
                    case "Checked":
                        this.SerializedProps.isChecked = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.SerializedProps.isChecked);
                        break;
                    case "DropDownArrowStyle":
                        this.SerializedProps.dropDownArrowStyle = (DropDownArrowStyle)Utils.DeserializeProperty(entry, typeof(DropDownArrowStyle), this.SerializedProps.dropDownArrowStyle);
                        break;
                    case "KeyTipForSegmentedButton":
                        this.SerializedProps.keyTipForSegmentedButton = (string)Utils.DeserializeProperty(entry, typeof(string), this.SerializedProps.keyTipForSegmentedButton);
                        break;
                }
            }
        }

        #endregion //Constructors

        #region Base Overrides

        #region BringIntoViewOnKeyTipActivate

        internal override bool BringIntoViewOnKeyTipActivate
        {
            get
            {
                return true;
            }
        }

        #endregion //BringIntoViewOnKeyTipActivate

        #region ButtonStyle

        internal override UIElementButtonStyle ButtonStyle
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;
                if (manager != null)
                {
                    ToolbarStyle style = manager.StyleResolved;
                    if (style == ToolbarStyle.WindowsVista)
                        return (UIElementButtonStyle)19;

                    if (!this.OwnerIsToolbarInternal || !this.OwningToolbarInternal.IsMainMenuBarInternal)
                    {
                        switch (style)
                        {
                            case ToolbarStyle.Office2007:
                                return (UIElementButtonStyle)17;
                            case ToolbarStyle.ScenicRibbon:
                                return (UIElementButtonStyle)21;
                            case ToolbarStyle.Office2010:
                                return (UIElementButtonStyle)23;
                            case ToolbarStyle.Office2013:
                                return (UIElementButtonStyle)25;
                        }
                    }
                }

                return base.ButtonStyle;
            }
        }

        #endregion //ButtonStyle

        #region CanSetDisplayStyle

        /// <summary>
        /// Returns a boolean indicating whether the display style of the tool can be set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected internal override bool CanSetDisplayStyle
        {
            get
            {
                return true;
            }
        }

        #endregion //CanSetDisplayStyle

        #region DefaultAction

        /// <summary>
        /// Returns the default action for a popup tool
        /// </summary>
        protected override string DefaultAction
        {
            get
            {
                // A disabled tool offers no default action.
                if (!this.EnabledResolved) return null;
                return this.IsOpen == true ? SR.GetString("DefaultAction_Popup_Opened") : SR.GetString("DefaultAction_Popup_Closed");
            }
        }
        /// <summary>
        /// Performs the default action of a popup tool which is to close the popup if
        /// it is already open or open the popup (dropdown).
        /// </summary>
        protected override void DoDefaultAction()
        {
			if (!this.EnabledResolved)
				return;

            if ( this.IsOpen )
                this.CloseDropDown();
            else if ( ( this.OwnerIsToolbarInternal && this.OwningToolbarInternal.VisibleResolved ) ||
                ( this.OwnerIsRibbonGroup && this.OwningRibbonGroup.IsVisibleResolved ) ||
                ( this.OwnerIsApplicationMenuArea && this.OwningApplicationMenuArea.ApplicationMenu.IsOpen) ||
                ( this.OwnerIsMenuInternal && this.OwningMenuInternal.IsOpen )
                )
                this.DropDown( );
        }
        #endregion //DefaultAction

        #region DrawAsActive

        /// <summary>
        /// Returns a boolean indicating whether the tool should be drawn as active.
        /// </summary>
        protected internal override bool DrawAsActive
        {
            get 
            {
                // An open popup on a toolbar draws as open rather than active.
                if ( this.IsOpen && this.OwnerIsToolbarInternal )
                    return false;

                UltraToolbarsManager manager = this.ToolbarsManager;

				// In auto drop-down mode without capture release, a toolbar tool never draws as
				// active.
				if (this.OwnerIsToolbarInternal &&
					manager != null &&
					this.OwningToolbarInternal.AutoDropDownMode &&
					manager.AllowToolbarCaptureRelease == false)
					return false;

                if ( this.IsActiveTool )
                    return true;

                if ( this.OwnerIsMenuInternal && this.IsOpen )
                {
                    // If the parent tool also shares the same owner menu and indicates it
                    // is being displayed, then don't display this tool as active.
                    // This occurs because a popuptool and the menu this tool is dropping down
                    // is both part of the menu and displays in an "active" mode due to
                    // the fact that is the dropdowned menu for that other tool.
                    if ( this.OwningMenuInternal.IsAnyOtherToolOnMenuActive( this ) )
                        return false;

                    return true;
                }

                if (this.OwnerIsApplicationMenuArea && this.IsOpen )
                {
                    // The ApplicationMenuArea never returns a non-null value for OwningMenuInternal
                    // so use OwningApplicationMenuArea.ApplicationMenu instead
                    if ( this.OwningApplicationMenuArea.ApplicationMenu.IsAnyOtherToolOnMenuActive( this ) )
                        return false;
                    return true;
                } 

                return base.DrawAsActive;
            }
        }

        #endregion //DrawAsActive

        #region DropDownKeyTipProvider

        internal override IKeyTipProvider DropDownKeyTipProvider
        {
            get
            {
                if (this.DisplaySegmentedButtonKeyTip)
                    return this.SegmentedButtonKeyTipProvider;

                return this;
            }
        }
        #endregion //DropDownKeyTipProvider        

        #region GetImageRect

        /// <summary>
        /// Returns the rectangle the tool uses to display its image.
        /// </summary>
        /// <returns>A rectangle in screen relative coordinates.</returns>
        protected internal override Rectangle GetImageRect()
        {
			// Use ToolBeingDisplayed instead of 'this' as we have had issues when we have nested
			// rendering.
			//
			ToolBase toolBeingDisplayed = this.ToolBeingDisplayed;
			// ToolBeingDisplayed is used in case this tool is drawn through another instance. If
			// there is no popup element or no image, the base rectangle is used.
			PopupToolUIElement popupToolElement = toolBeingDisplayed.UIElement as PopupToolUIElement;
			
			// Test whether the tool is a popuptool. If not then delegate to the 
			// base class
			if ( popupToolElement == null )
                return base.GetImageRect();

            // Make sure that all the UIElements 
            // have been created before we try to get a UIElement
            popupToolElement.VerifyChildElements();

            ButtonToolUIElement buttonElement = popupToolElement.GetDescendant(typeof(ButtonToolUIElement), toolBeingDisplayed) as ButtonToolUIElement;
            if ( buttonElement == null || buttonElement.Image == null)
               return base.GetImageRect();

            // The image rectangle is turned into screen coordinates through the button element's
            // control.
            return buttonElement.Control.RectangleToScreen(buttonElement.ImageAndTextElement.ImageElement.Rect);
        }
        #endregion //GetImageRect   
     
        #region GetKeyTipInfo

		internal override IKeyTipContainer GetKeyTipContainer()
		{
            // If this is the Segmented button on a keytip tool, then we will handle
            // the keytip therefore we will return null for the container.
            if (this.DisplaySegmentedButtonKeyTip)
                return null;

            if (this.IsOnBackStage)
                return this.ToolbarsManager.Ribbon.ApplicationMenu2010.ContentArea;

			return base.GetKeyTipContainer ();
		}

        /// <summary>
        /// Calculates the center of the left half of the dropdown arrow segment.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="alignment"></param>
        internal virtual void GetKeyTipForSegmentedButtonLocationInfo(out Point location, out ContentAlignment alignment)
        {
            location = Point.Empty;
            alignment = ContentAlignment.TopLeft;

            // Use ToolBeingDisplayed instead of unsafe dereference of UnderlyingTool
            ToolBase toolBeingDisplayed = this.ToolBeingDisplayed;
            Infragistics.Win.UIElement element = toolBeingDisplayed.UIElement;

            if (element == null)
                return;

            element.VerifyChildElements();
            
            Infragistics.Win.UIElement dropdownElement = null;

            if (element is PopupMenuItemUIElement)
            {
                foreach (Infragistics.Win.UIElement child in element.ChildElements)
                {
                    dropdownElement = child as ArrowUIElement;

                    if (dropdownElement != null)
                        break;
                }
            }
            else
            {
                foreach (Infragistics.Win.UIElement child in element.ChildElements)
                {
                    dropdownElement = child as PopupToolDropDownButtonUIElement;

                    if (dropdownElement != null)
                        break;
                }
            }

            // Added a null check in case we failed to find the dropDown Element
            if (dropdownElement == null)
                return;

            // The key tip sits at the horizontal centre of the dropdown segment. Example: a
            // segment from x = 100 to x = 120 gives left = 110.
            Rectangle rect = dropdownElement.Control.RectangleToScreen(dropdownElement.Rect);
            int top = rect.Y;
			int left;
            
            //  For Menu Items, we'll center vertically
            if (toolBeingDisplayed.OwnerIsMenu || toolBeingDisplayed.OwnerIsApplicationMenuArea)
                top = (rect.Top + rect.Bottom) / 2;
                        
            else if (toolBeingDisplayed.OwnerIsRibbonGroup)
            {
                RibbonGroup group = toolBeingDisplayed.OwningRibbonGroup;
                RibbonGroupLayoutItem currentLayoutItem = group.GetCurrentToolLayout(false);

                if (currentLayoutItem != null)
                {
                    // On a ribbon group, the tip lines up with the group's key-tip line for the
                    // tool's row instead of with the segment's own top.
                    top = group.GetKeyTipCenterLine(currentLayoutItem.GetKeyTipToolRowNumber(toolBeingDisplayed));

                    if (toolBeingDisplayed.CurrentToolSizeInfo.Equals(ToolBase.RibbonToolSizeInfo.Large))
                        alignment = ContentAlignment.MiddleCenter;
                    else
                        alignment = ContentAlignment.MiddleLeft;
                }
            }

            left = (rect.Left + rect.Right) / 2;

            location = new Point(left, top);
        }               

        internal override void GetKeyTipLocationInfo(out Point location, out ContentAlignment alignment)
        {
            base.GetKeyTipLocationInfo(out location, out alignment);

            // Use ToolBeingDisplayed instead of unsafe dereference of UnderlyingTool
            ToolBase actualTool = this.ToolBeingDisplayed;
            if (actualTool.OwnerIsRibbonGroup &&
                actualTool.CurrentToolSizeInfo.Equals(ToolBase.RibbonToolSizeInfo.Large) &&
                this.DisplaySegmentedButtonKeyTip)
            {
                // A large ribbon tool showing a segmented key tip moves its main tip to the
                // group's first key-tip line. This stops it overlapping the segmented tip.
                location.Y = actualTool.OwningRibbonGroup.GetKeyTipCenterLine(1);
            }
                
        }                       

        internal override IKeyTipProvider[] GetKeyTipProviders()
        {
            List<IKeyTipProvider> providers = new List<IKeyTipProvider>(base.GetKeyTipProviders());
            
            if (this.DisplaySegmentedButtonKeyTip)
                providers.Add(this.SegmentedButtonKeyTipProvider);

            return providers.ToArray();
        }

        #endregion //GetKeyTipInfo

		#region GetObjectData

        /// <summary>
        /// Called when the object needs to be serialized.
        /// </summary>
        /// <param name="info">Serilization information.</param>
        /// <param name="context">Serilization context.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			if ( this.ShouldSerializeDropDownArrowStyle() )
                Utils.SerializeProperty( info, "DropDownArrowStyle", this.DropDownArrowStyle );

			if ( this.ShouldSerializeChecked() )
                Utils.SerializeProperty( info, "Checked", this.Checked );			

            if (this.ShouldSerializeKeyTipForSegmentedButton())                
                Utils.SerializeProperty(info, "KeyTipForSegmentedButton", this.KeyTipForSegmentedButton);
		}
        #endregion //GetObjectData

        #region GetRibbonToolUIElement

        /// <summary>
        /// Retrieves the UIElement associated with the tool for this tool type.
        /// </summary>
		/// <param name="tool"></param>
		/// <param name="parentElement">The parent for the element (or null if the root element)</param>
		/// <param name="previousElement">The previous element used by the parent associated with the tool type. If not null, it will be de-initialized and returned instead of creating a new element</param>
		/// <param name="drawAsActive">If true, then the tool is drawn as active if drawing.</param>
		/// <param name="drawAsPressed">If true, then the tool is drawn as pressed.</param>
		/// <returns>The UIElement associated with the tool for this tool type.</returns>
        protected internal override UIElement GetRibbonToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            return GetToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
        }

        /// <summary>
        /// Returns the type of UIElement association with the tool.
        /// </summary>
        protected internal override System.Type GetRibbonToolUIElementType()
        {
            return typeof(PopupToolUIElement);
        }

        #endregion //GetRibbonToolUIElement

        #region GetToolbarUIElement

		/// <summary>
		/// Retrieves the UIElement associated with the tool for this tool type.
		/// </summary>
		/// <param name="tool"></param>
		/// <param name="parentElement">The parent for the element (or null if the root element)</param>
		/// <param name="previousElement">The previous element used by the parent associated with the tool type. If not null, it will be de-initialized and returned instead of creating a new element</param>
		/// <param name="drawAsActive">If true, then the tool is drawn as active if drawing.</param>
		/// <param name="drawAsPressed">If true, then the tool is drawn as pressed.</param>
		/// <returns>The UIElement associated with the tool for this tool type.</returns>
        protected internal override UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            return GetToolUIElement(tool, parentElement, previousElement, drawAsActive , drawAsPressed);
        }

        private static UIElement GetToolUIElement(ToolBase tool,
            UIElement parentElement,
            UIElement previousElement, 
            bool drawAsActive, bool drawAsPressed)
        {
            PopupToolUIElement stateButton = null;

			// Only an element of exactly PopupToolUIElement type is reused. An element of a
			// derived type is replaced with a new one.
			if (previousElement != null && previousElement.GetType() == typeof(PopupToolUIElement))
                stateButton = previousElement as PopupToolUIElement;

            if (stateButton == null)
                stateButton = new PopupToolUIElement(parentElement, tool);
            else
                stateButton.InitializeElement(tool);

            return stateButton;
        }

        /// <summary>
        /// Returns the type of UIElement association with the tool.
        /// </summary>
        protected internal override System.Type GetToolbarUIElementType()
        {
            return typeof(PopupToolUIElement);
        }
        #endregion //GetToolbarUIElement

        #region Initialize

		/// <summary>
		/// Called after the tool has been initialized. 
		/// </summary>
        /// <param name="parentCollection">
        /// The owning collection
        /// </param>
        protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize(parentCollection);

			// Restore the serialized properties to the internal properties that
			// back me.
			if (this.serializedProps != null)
			{
				// Checked is copied straight into the field, so restoring it raises no
				// property-change notification and no ToolClick event. DropDownArrowStyle goes
				// through its setter, so it is checked against the enum and does notify.
				this.ExtraSharedProps.isChecked = serializedProps.isChecked;
				this.ExtraSharedProps.DropDownArrowStyle = serializedProps.dropDownArrowStyle;
				this.ExtraSharedProps.keyTipForSegmentedButton = serializedProps.keyTipForSegmentedButton;
				// Clearing the cache means a later Initialize restores nothing twice. Any later
				// read of SerializedProps builds a fresh cache that starts from the default arrow
				// style.
				this.serializedProps = null;
			}
		}
        #endregion //Initialize

        #region InitializeFrom

        /// <summary>
        /// Initializes all public persisted properties of the source instance
        /// </summary>
        /// <param name="sourceTool">Source instance</param>
        /// <param name="cloneNewInstance">True if this is a clone</param>
        protected internal override void InitializeFrom(ToolBase sourceTool,
                                                        bool cloneNewInstance)
        {
            base.InitializeFrom(sourceTool, cloneNewInstance);

            // Make sure it is the right tool instance type
            //
            PopupToolBase sourcePopupTool = sourceTool as PopupToolBase;
            if (null == sourcePopupTool)
                return;

            // Copy over the properties since we are not cloning
            if (!cloneNewInstance)
            {
                this.ExtraSharedProps.dropDownArrowStyle = sourcePopupTool.ExtraSharedProps.DropDownArrowStyle;
                this.ExtraSharedProps.isChecked = sourcePopupTool.ExtraSharedProps.Checked;
            }
        }
        #endregion //InitializeFrom
		
        #region IsVisibleOnRibbonGroup

        /// <summary>
        /// Returns a boolean indicating whether the tool can be visible when on a RibbonGroup.
        /// </summary>
        /// <remarks>
        /// <para class="body">Popup Tool can be visible</para>
        /// </remarks>
        protected internal override bool IsVisibleOnRibbonGroup
        {
            get
            {
                return true;
            }
        }

        #endregion //IsVisibleOnRibbonGroup     
    
        #region OnAfterToolCloseup

        /// <summary>
        /// Invoked after the dropdown gets closed.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        /// <remarks>
        /// <para class="body">Invoked after dropdown gets closed.</para>
        /// </remarks>
        protected internal override void OnAfterToolCloseup(ToolDropdownEventArgs e)
        {
            base.OnAfterToolCloseup(e);

            // Only a root tool raises the popup provider Closed handlers. The handlers are read
            // from the parent root tool when one is a popup tool, and from this tool otherwise.
            if (this.SharedProps == null
                    || !this.IsRootTool)
                return;

            ToolBase underlyingTool;

            underlyingTool = this.ToolbarsManager.GetParentRootTool(this);


            PopupToolBase popupTool = underlyingTool as PopupToolBase;
            if (popupTool == null)
                popupTool = this;                        
            
            EventHandler handler = popupTool.ExtraSharedProps.popupProviderCloseDelegate;
            if (handler != null)                            
                handler(popupTool, EventArgs.Empty);            
        }
        #endregion //OnAfterToolCloseup

        #region OnEnterKeyPressed

        /// <summary>
        /// Called when a Enter key is pressed on this tool or, when this tool is the active tool in a menu.
        /// Returns true if the keypressed was processed, false otherwise.
        /// </summary>
        protected internal override bool OnEnterKeyPressed()
        {
            this.OnToolClick();

            return true;
        }
        #endregion //OnEnterKeyPressed
        
        #region OnKeyTipActivate

        internal override bool OnKeyTipActivate()
        {
            // With a segmented key tip, this provider acts like a button, and the dropdown is
            // reached through the separate segmented provider.
            if (this.DisplaySegmentedButtonKeyTip)
                return base.OnKeyTipActivate();

            return this.DropDownOnKeyTipActivation(this.ToolBeingDisplayed);
        }
        #endregion //OnKeyTipActivate

        #region OnMnemonicPressed

        /// <summary>
        /// Called when a context menu's mnemonic is pressed.
        /// </summary>
        /// <remarks>
        /// <para class="body">This method get's called from a derived <see cref="MenuToolBase"/> instance when a tool on it's context menu has it's mnemonic activated.</para>
        /// </remarks>
        protected internal override bool OnMnemonicPressed()
        {
            try
            {
                // The flag lasts only for the base mnemonic handling. OnToolClick reads it to
                // decide whether to select the first menu item. The finally block clears it even
                // if handling throws.
                this.isProcessingMnemonic = true;

                return base.OnMnemonicPressed();
            }
            finally
            {
                this.isProcessingMnemonic = false;
            }
        }
        #endregion //OnMnemonicPressed

        #region OnRemovedFromCollection

        /// <summary>
        /// Called when a message from a tool's underlying collection has been removed.
        /// </summary>
        /// <param name="collection">The collection instance that the message was removed from.</param>
        /// <remarks>
		/// <para class="body">
		/// Tools can exist in two different collections.  This method gets called if the tool is removed from one of those two collections.
		/// </para>
        /// </remarks>
        protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase collection)
        {
			// An open popup is closed before removal, so it does not stay on screen for a tool
			// that has left its collection.
			if (this.menuAgent != null && this.menuAgent.IsOpen)
				this.menuAgent.CloseDropDown(false);

            base.OnRemovedFromCollection(collection);
        }
        #endregion //OnRemovedFromCollection

        #region OnShortcutKeyPressed

        /// <summary>
        /// When the short cut key is pressed, the tool will be activated as if the tool was clicked on.
        /// </summary>
        /// <remarks>
        /// <para class="body">NOTE: The RiseToolClick method may not actually get invoked since another tool could already be active which would cause this tool to simply be activated as the active tool.</para>
        /// </remarks>
        protected internal override void OnShortcutKeyPressed()
        {
            // For a state-button style, the shortcut toggles Checked, and that raises ToolClick.
            // The tool is not activated.
            if (this.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton)
                this.Checked = !this.Checked;
            else
                base.OnShortcutKeyPressed();
        }
        #endregion //OnShortcutKeyPressed

        #region OnToolClick

        /// <summary>
        /// Called when the tool is clicked.
        /// </summary>
        /// <remarks>
        /// <para class="body">This method is called when the tool is clicked.</para>
        /// </remarks>
        protected internal override void OnToolClick()
        {
            if (this.DropDownArrowStyleResolved == DropDownArrowStyle.Segmented)
                base.OnToolClick();
            else if (this.DropDownArrowStyleResolved == DropDownArrowStyle.SegmentedStateButton)
            {
                // Other popups are closed before the checked state is toggled, so the ToolClick
                // fired by the toggle runs with no menus left open.
                this.ToolbarsManagerInControl.PopupManager.CloseAllPopups(true);
                this.Checked = !this.Checked;
            }
            else if (!IsOpen &&
                EnabledResolved)
            {
                // If the popup isn't currently open and the tool is enabled, then 
                // drop down the popup
                this.DropDown(false);

                UltraToolbarsManager manager = this.ToolbarsManager;
                // While key tips are shown, they move on to the opened popup's provider. If this
                // tool has no such provider, they are hidden.
                if (manager.AreKeyTipsShown)
                {
                    IKeyTipProvider provider = this.DropDownKeyTipProvider;

                    if (provider != null)                    
                        manager.Ribbon.KeyTipManager.ActivateKeyTipProvider(provider);                    
                    else                    
                       manager.Ribbon.KeyTipManager.HideKeyTips();
                }

                // If this popuptool is a dropdown on a menu and a mnemonic was
                // pressed for the parent menu activate the first dropdown menu item
                // Also, If the parent toolbar has an active tool, there's no reason to
                // automatically activate the first menu item in the list since we're 
                // being used like a toolbar popup, and activating the first item could
                // disable mnemonics in the main menu bar
                if ((this.OwnerIsMenuInternal || this.isProcessingMnemonic) 
                    && this.MenuAgent.IsOpen 
                    && this.MenuAgent.ActiveMenuItem == null
                    && !this.IsOnBackStage )
                {
                    MenuItemBase toActivate = this.MenuAgent.MenuItems.GetNextMenuItem( null, true, this.MenuAgent.HideNonRecentlyUsedItems, false );

                    if ( toActivate != null )
                        toActivate.Activate();
                }
            }
            // When a popup that is content on the backstage closes up, the tool that set the content is still active behind the closeup. Normally,
            // the tool highlight would be taken away by other tools becoming highlighted, or clicked, but it never takes it away after the popup
            // closes. The popup tool clicked on the backstage should not only open/close the popup,
            // but it should also mark itself as the highlighted content tool.
            else if ( this.IsOpen && this.IsOnBackStage )
            {
                // Clicking an open popup on the backstage again reports it as the active content
                // tool, so its highlight stays.
                NavigationMenu menu = this.UltimateOwner as NavigationMenu;
                BackStageManager manager = (menu != null) ? menu.ApplicationMenu2010.BackStageManager : null;
                if ( manager != null )
                    manager.RaiseActiveContentToolClickedWhileOpen( this );
            }
        }
        #endregion //OnToolClick

        #region ResolveAppearancePhaseDefaults
        /// <summary>
        /// Resolves the appearance for a particular layout element.
        /// </summary>
        /// <param name="phaseInfo">The general phase context info.</param>
        /// <param name="appearance">The appearance structure to resolve into.</param>
        /// <param name="requestedProps">The properties that should be resolved.</param>
        internal override void ResolveAppearancePhaseDefaults(
            ref ToolBase.ResolveAppearancePhaseInfo phaseInfo,
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps)
        {
            if ( phaseInfo.Phase == AppearanceResolutionPhase.ToolOwner )
            {
                // Only change defaults if the tool or its parent popup tool are open
                bool isOpen = this.IsOpen;
                // An open parent popup also counts as open, so an attached instance takes the open
                // colours too.
                if ( isOpen == false )
                {
                    PopupToolBase parentPopupTool = this.AttachedParentTool as PopupToolBase;
                    if ( parentPopupTool != null && parentPopupTool.IsOpen )
                        isOpen = true;
                }

                // Don't change appearance for toolbar in WindowsVista mode with non-mainmenubar toolbar
                // in order to show the background layered image.
                if ( isOpen && phaseInfo.Manager.StyleResolved == ToolbarStyle.WindowsVista )
                {
                    UltraToolbar containingToolbar = this.OwningToolbar;
                    if ( containingToolbar != null && containingToolbar.IsMainMenuBar == false )
                        isOpen = false;
                }

                if ( phaseInfo.ToolbarSettingsBase != null &&
                    isOpen &&
                    phaseInfo.Manager.MSColors != null )
                {
                    if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
                    {
                        appearance.BackColor = phaseInfo.Manager.MSColors.PopupMenuToolOpenGradientLight;
                        // Each flag is cleared once its value is set here, so the base resolution
                        // below does not overwrite it.
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    
                    // We need to check for the BackColor2 property as well
                    if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
                    {
                        appearance.BackColor2 = phaseInfo.Manager.MSColors.PopupMenuToolOpenGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                    if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
                    {
                        appearance.ForeColor = phaseInfo.Manager.MSColors.PopupMenuToolOpenForecolor;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }
                }

                // Adjust the borders if we are open
                if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
                    this.OwnerIsToolbarInternal &&
                    isOpen &&
                    phaseInfo.Manager.IsNonOffice2000Style )
                {
                    // For OfficeXP, we should use OfficeXPColors.MenuDroppedBorder
                    if ( phaseInfo.Manager.StyleResolved == ToolbarStyle.OfficeXP )
                        appearance.BorderColor = XPItemColor.MenuDroppedBorder;
                    else
                        appearance.BorderColor = phaseInfo.Manager.MSColors.PopupMenuBorder;

                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }
            }

            base.ResolveAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );
        }


        #endregion // ResolveAppearancePhaseDefaults

        #region ShouldDisplayToolTip

        /// <summary>
        /// Returns a boolean indicating whether the tool's ToolTip should be displayed.
        /// </summary>
        /// <remarks>
        /// <para class="body">PopupTool overrides the base class to force a tooltip to display if the toolbar is a single row tooltip capable toolbar that is docked vertically and the tool's text and image are hiden on the toolbar because <see cref="UltraToolbar.ToolDisplayStyle"/> is set to ImageOnly.</para>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool ShouldDisplayToolTip
        {
            get
            {
                if (!base.ShouldDisplayToolTip)
                    return false;

                // Don't default the tooltip text to the same values as the caption 
                // on popup tools that are displayed as images only.
                // Check for the segmented property/fluff.
                //
                if (!this.SharedProps.ShouldSerializeToolTipText() &&
                    !this.SharedProps.ShouldSerializeToolTipTextFormatted() &&
                    !this.SharedProps.ShouldSerializeToolTipTitle() &&
                    !this.DisplayDropDownArrowSegmented)
                {
                    if (this.OwnerIsToolbarInternal && this.InstanceDisplaysText == false)
                        return true;

                    if (this.OwnerIsRibbonGroup)
                        return true;

                    return false;
                }

                return true;
            }
        }

        #endregion //ShouldDisplayToolTip

        #endregion //Base Overrides

        #region Public Properties

        #region Checked

        /// <summary>
        /// Specifies whether the popup is checked. The tool's image will be drawn as on.
        /// </summary>
        [LocalizedDescription("LD_StateButtonTool_P_Checked")]
        [LocalizedCategory("LC_Data")]
        public bool Checked
		{
            get
            {
                // A tool instance passes reads and writes on to its underlying popup tool. All
                // instances therefore report and change one checked state, which lives in that
                // tool's ExtraSharedProps.
                ToolBase underlyingTool = this.UnderlyingToolRaw;
                if (underlyingTool is PopupToolBase && underlyingTool != this)
                    return ((PopupToolBase)underlyingTool).Checked;
                return this.ExtraSharedProps.Checked;
            }
			set
			{
                ToolBase underlyingTool = this.UnderlyingToolRaw;
                if (underlyingTool is PopupToolBase && underlyingTool != this)
                {
                    ((PopupToolBase)underlyingTool).Checked = value;
                    return;
                }
                if (this.ExtraSharedProps.Checked != value)
				{
                    this.ExtraSharedProps.Checked = value;

					// Raise the post click event since the behavior of this
					// tool is similar to the state button tool instance.
					// We need to ensure also that that tool is actually initialized.
					UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
                    // Checked is tested again because the property-change notification raised by
                    // the setter above may already have changed it. In that case ToolClick is not
                    // fired for a value that no longer holds. The Initialized test also keeps
                    // ToolClick quiet while the manager is still loading.
                    if (toolbarsManager != null && toolbarsManager.Initialized
                        && this.ExtraSharedProps.Checked == value)
					{
						ToolClickEventArgs new_args = new ToolClickEventArgs(this, null);

						toolbarsManager.FireEvent(ToolbarEventIds.ToolClick, new_args);
					}
				}
			}
		}

        /// <summary>
        /// Returns a boolean indicating whether property value needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeChecked()
        {
            return this.ExtraSharedProps.Checked == true;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetChecked()
        {
            this.ExtraSharedProps.Checked = false;
        }
        #endregion //Checked

        #region DropDownArrowStyle
        /// <summary>
        /// Gets/sets the display of a drop down arrow
        /// </summary>
        [LocalizedDescription("LD_PopupToolBase_P_DropDownArrowStyle")]
        [LocalizedCategory("LC_Appearance")]
        public DropDownArrowStyle DropDownArrowStyle
        {
            get 
            { 
                return this.ExtraSharedProps.DropDownArrowStyle;
            }
            set 
            { 
                this.ExtraSharedProps.DropDownArrowStyle = value;
            }
        }

        /// <summary>
        /// Determines if the DropDownArrowStyle needs to be serialized.
        /// </summary>
        /// <returns>True if the DropDownArrowStyle needs to be serialzed.</returns>
        protected internal bool ShouldSerializeDropDownArrowStyle()
        {
            // Only the root tool writes DropDownArrowStyle, and only when it differs from the
            // default. Instances share the root's value.
            return this.IsRootTool && !( this.DropDownArrowStyle == this.DefaultDropDownArrowStyle );
        }

        /// <summary>
        /// Resets the DropDownArrowStyle property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDropDownArrowStyle()
        {
            this.DropDownArrowStyle = this.DefaultDropDownArrowStyle;
        }

		/// <summary>
		/// Abstract property used to determine the tools default drop down arrow style
		/// </summary>
		protected abstract DropDownArrowStyle DefaultDropDownArrowStyle
		{
			get;
		}

        /// <summary>
        /// Returns the resolved drop down arrow style (non-default)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DropDownArrowStyle DropDownArrowStyleResolved
        {
            get
            {
                ToolBase underlyingTool = this.UnderlyingTool;

                // When a popup tool was on the application menu and we merged  any Mdi tools into the tools, it was using a
                // different resolved dropdown arrow style than the tool on the forms. This is because the tool on the backstage
                // had a dropdown arrow style of "Standard" which was being returned here while the tool on the forms had
                // a different value here as well as in its own DropDownArrowStyleResolved property. To avoid this confusion,
                // we can just return Standard if the tool is on the backstage. Normally, this property is used when the tool
                // is in the main UI without a tearaway toolbar, so this fix shouldn't break anything else.
                if (this.IsMdiMergeTool && 
                    this is PopupMenuTool &&
                    underlyingTool != null && 
                    underlyingTool != this)
                    return ((PopupToolBase)underlyingTool).DropDownArrowStyleResolved;

                // Backstage tools always resolve to Standard, so merged copies do not disagree.
                if ( this.IsOnBackStage )
                    return DropDownArrowStyle.Standard;

                PopupToolExtraSharedProps sharedProps = this.ExtraSharedProps;
                // Default stands for the derived class's own default style.
                if ( sharedProps.DropDownArrowStyle == DropDownArrowStyle.Default )
                    return this.DefaultDropDownArrowStyle;

                return sharedProps.DropDownArrowStyle;
            }
        }
        #endregion DropDownArrowStyle

        #region IsOpen
        /// <summary>
        /// Indicates whether the popup belonging with this tool is open.
        /// </summary>
        /// <remarks>
        /// <see cref="DropDown()"/>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsOpen
        {
            get
            {
                if( this.menuAgent == null )
                    return false;

                return this.menuAgent.IsOpen;
            }
        }
        #endregion IsOpen

        #region KeyTipForSegmentedButton

        /// <summary>
        /// Returns or sets a value indicating the key tip that will be displayed for the segmented button.
        /// </summary>
        /// <seealso cref="ToolBase.KeyTip"/>
        [LocalizedDescription("LD_PopupToolBase_P_KeyTipForSegmentedButton")]
        [LocalizedCategory("LC_Data")]
        [Localizable(true)]
        public string KeyTipForSegmentedButton
        {
            get
            {
                return this.ExtraSharedProps.KeyTipForSegmentedButton;
            }
            set
            {
                this.ExtraSharedProps.KeyTipForSegmentedButton = value;
            }    
        }

        /// <summary>
        /// Indicates if the <see cref="KeyTipForSegmentedButton"/> should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized.</returns>
        protected internal bool ShouldSerializeKeyTipForSegmentedButton()
        {
            // The default key tip is null, so any non-null value is written.
            return this.IsRootTool && this.KeyTipForSegmentedButton != DefaultKeyTipForSegmentedButton;
        }

        /// <summary>
        /// Resets the <see cref="KeyTipForSegmentedButton"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetKeyTipForSegmentedButton()
        {
            this.KeyTipForSegmentedButton = DefaultKeyTipForSegmentedButton;
        }

        #endregion // KeyTipForSegmentedButton
        #endregion //Public Properties
        
        #region Internal Properties

        internal virtual SplitMonitorAction DefaultSplitMonitorAction
        {
            get
            {
                return SplitMonitorAction.Reposition;
            }
        }

        internal virtual bool DisplayDropDownArrow
        {
            get
            {
                ToolBase underlyingTool = this.UnderlyingTool;
                UltraToolbarBase ownerToolbarBase = this.OwningToolbarInternal;

                // On the main menu bar, a popup menu instance shows an arrow only in a segmented
                // style.
                if (underlyingTool != null && underlyingTool is PopupMenuTool && this.InstanceProps != null && ownerToolbarBase != null && ownerToolbarBase.IsMainMenuBarInternal)
                    return this.IsSegmentedDropDownArrowStyle;

                return this.DropDownArrowStyleResolved != DropDownArrowStyle.None;
            }
        }
        
        // The DisplayDropDownArrow property was accounting for a SegmentedButton DropDownArrowStyle,
        // consolidating the check into here
        internal bool DisplayDropDownArrowSegmented
        {
            get
            {
                if (this.DisplayDropDownArrow == false)
                    return false;

                return this.IsSegmentedDropDownArrowStyle;
            }
        }

        internal DropDownLocation DropDownLocation
        {			
            get
            {
                // Position can be read only while the popup is open; otherwise this throws.
                if (this.IsOpen == false)
					throw new InvalidOperationException( SR.GetString ("LE_V2_Exception_36") );

                // Get the rect in screen coordinates
                Rectangle popupScreenRectangle = new Rectangle();
                UIElement thisElement = this.UIElement;
                if (thisElement != null)
                {
                    Control control = thisElement.Control;
                    if (control != null && !control.IsDisposed && !control.Disposing)
                        popupScreenRectangle = control.RectangleToScreen(thisElement.Rect);
                }
                    
                // Are we a top-level tool?
                if (this.OwnerIsToolbarInternal)
                {
					if (this.IsArrangedVertically)
					{
						// Example: with a vertical toolbar, a dropdown whose left is at 80 and a
						// tool whose left is at 100 give Left. Any dropdown left of 100 or more
						// gives Right.
						if (this.MenuAgent.DropDownRect.Left < popupScreenRectangle.Left)
							return DropDownLocation.Left;
						else
							return DropDownLocation.Right;
					}
					else
					{
						if (this.MenuAgent.DropDownRect.Bottom < popupScreenRectangle.Bottom)
							return DropDownLocation.Above;
						else
							return DropDownLocation.Below;
					}
                }
                else if (this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea == true)
                {
					if (this.MenuAgent.DropDownRect.Left < popupScreenRectangle.Left)
						return DropDownLocation.Left;
					else
						return DropDownLocation.Right;                
                }
				
				return DropDownLocation.Right;
            }
        }

        internal bool HasPopupToolbar
        {
            get { return null != this.popupToolbar; }
        }

        internal bool IsOpening
        {
            get
            {
                if ( this.menuAgent == null )
                    return false;

                return this.menuAgent.IsOpening;
            }
        }

        internal bool IsMenuAgentCreated
        {
            get { return null != this.menuAgent; }
        }


        internal bool IsSegmentedDropDownArrowStyle
        {
            get
            {
                DropDownArrowStyle arrowStyle = this.DropDownArrowStyleResolved;
                return (arrowStyle == DropDownArrowStyle.Segmented || arrowStyle == DropDownArrowStyle.SegmentedStateButton);
            }
        }

        internal bool IsSubMenuAnimationActive 
        {
            get { return this.submenuAnimationActive; }
            set { this.submenuAnimationActive = value; }
        }

        internal virtual bool IsToolsContainer
        {
            get
            {
                return false;
            }
        }

        internal void RemoveMenuAgent()
        {
            this.menuAgent = null;
        }

        internal MenuAgentBase MenuAgent
        {
            get
            {
                if(null == this.menuAgent)
                {
                    this.menuAgent = this.CreateMenuAgent();
                }
                
                return this.menuAgent;
            }
        }

        /// <summary>
        /// Indicates whether the PopupMenuTool ddm is displayed overlaping (adjacent) to the toolbar.
        /// </summary>
        /// <remarks>
        /// <para class="body">The ddm is overlapped for all styles except Office2000.</para>
        /// </remarks>
        internal virtual bool OverlapMenuBorders
        {
            get
            {
                return this.ToolbarsManagerInControl != null &&
                    this.ToolbarsManagerInControl.StyleResolved != ToolbarStyle.Office2000 &&
                    this.PopupTool.OwnerIsToolbarInternal;
            }
        }

		// This property has been made internal until we are sure that we should expose the PopupToolbar property.
        internal UltraToolbar PopupToolbar
        {
            get
            {
                // The popup toolbar is rebuilt if it was disposed or has lost its manager. It can
                // return null when the menu agent declines to create one, so callers must allow
                // for that.
                if ( this.popupToolbar == null || 
					this.popupToolbar.Disposed ||
                    this.popupToolbar.ToolbarsManager == null )
                {
					// if the owning toolbarsmanager is null then we aren't attached
					// to the control
					if ( this.ToolbarsManagerInControl == null )
						throw new InvalidOperationException( SR.GetString ("LE_V2_Exception_37") );

                    // Creating and prepopulating the PopupToolbar can take some time
                    // if the ToolbarsManager.Tools has a lot of tools in it. 
                    // The menu agent decides whether it should be created.
                    if (!this.MenuAgent.AllowCreatePopupToolbar)
                        return null;

                    // create the popup
                    this.popupToolbar = new UltraToolbar( String.Empty, this.ToolBeingDisplayed, ToolbarType.Popup );

					this.OnPopupToolbarCreated();
                }

                return this.popupToolbar;
            }
        }
        #endregion //Internal Properties   
    
		#region Base Class Overrides

		#region AccessibleState

		/// <summary>
		/// Gets the accessible state of the tool.
		/// </summary>
		protected internal override System.Windows.Forms.AccessibleStates AccessibleState
		{
			get
			{
				System.Windows.Forms.AccessibleStates state = base.AccessibleState;

				// HasPopup is always added on top of the base state.
				state |= System.Windows.Forms.AccessibleStates.HasPopup;

				return state;
			}
		}

		#endregion // AccessibleState

		#endregion // Base Class Overrides

		#region Protected/Internal Methods

        /// <summary>
        /// Returns the size of the drop down arrow displayed by the tool instance.
        /// </summary>		
        protected internal virtual ArrowUIElement.ArrowSize ArrowSize
        {
            get
            {
                // A segmented tool showing text without an image always uses a small arrow,
                // whatever the image size.
                if (this.DisplayDropDownArrowSegmented &&
                    this.InstanceDisplaysImage == false &&
                    this.InstanceDisplaysText == true)
                    return ArrowUIElement.ArrowSize.Small;

                if (this.UseLargeImagesOnToolbarResolved)
                    return ArrowUIElement.ArrowSize.ExtraLarge;
                else
                    return ArrowUIElement.ArrowSize.Small;
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the tool should be drawn as pressed.
        /// </summary>
        /// <remarks>
        /// <para class="body">For the SegmentedStateButton style it returns a boolean indicating 
        /// whether the <see cref="Checked"/> property is true.</para>
        /// </remarks>
        protected internal override bool IsPressed
        {
			get
			{                
                // A state-button tool draws as pressed while it is checked.
                if (this.DropDownArrowStyleResolved == Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.SegmentedStateButton)
                    return this.Checked;

				// A backstage tool draws as pressed while its popup is open.
				if ( this.ToolBeingDisplayed.IsOnBackStage )
                    return this.ToolBeingDisplayed.PopupTool.IsOpen;

                return base.IsPressed;
            }
        }

        /// <summary>
        /// Indicates if the KeyTip for the segmented button should be displayed.
        /// </summary>
        private bool DisplaySegmentedButtonKeyTip
        {
            get
            {
                if (this.IsOnQat)
                    return false;

                // The segmented key tip appears only for a segmented arrow. It also needs either
                // an application menu area owner or a key tip other than the default (null), and
                // never applies on the quick access toolbar.
                return this.DisplayDropDownArrowSegmented &&
                    (this.OwnerIsApplicationMenuArea || this.KeyTipForSegmentedButton != DefaultKeyTipForSegmentedButton);
            }
        }

        /// <summary>
        /// Gets the key tip provider associated with the segmented button.
        /// </summary>
        private SegmentedButtonKeyTipProvider SegmentedButtonKeyTipProvider
        {
            get
            {

                if (this.segmentedButtonKeyTipProvider == null)
                    this.segmentedButtonKeyTipProvider = new SegmentedButtonKeyTipProvider(this);

                return this.segmentedButtonKeyTipProvider;
            }
        }
		#endregion Protected/Internal Methods
        #region Private/InternalMethods

        // Serialized properties are used to cache the deserialized values until the tool
        // is initialized. Since Checked and DropDownArrowStyle are integrated into the appearances
        // and tool instances, those are not available during deserialization.
        //
        private PopupToolExtraSharedProps SerializedProps
        {
            get
            {
                if (this.serializedProps == null)
                    this.serializedProps = new PopupToolExtraSharedProps(this);
                return serializedProps;
            }
        }

        /// <summary>
        /// A submenu follows the direction its parent submenu opened in, so a chain of cascading
        /// menus keeps opening the same way. Example: if the parent's dropdown lies wholly left of
        /// its exclusion rect and this menu is not right-aligned, the position becomes BelowLeft
        /// and X moves to exclusionRect.X.
        /// </summary>
        private void AdjustDropdownInfo(ref DropDownPosition dropDownPosition, ref Point dropDownPoint, Rectangle exclusionRect, bool alignRight)
        {
            // If the parent menu opened in the opposite direction, open in the same direction
            if (this.OwnerIsMenuInternal &&
                this.OwningMenuInternal.IsOpen &&
                this.OwningMenuInternal.OwnerIsMenuInternal &&
                this.OwningMenuInternal.OwningMenuInternal.IsOpen)
            {
                Control parentDropDown = this.OwningMenuInternal.MenuAgent.OwningControlForDropDown;
                Rectangle parentDropDownRect = DropDownManager.GetDropDownScreenRect(parentDropDown);
                Rectangle parentExclusionRect = DropDownManager.GetExclusionScreenRect(parentDropDown);

                // The test requires at least two open menu levels above this tool. The first-level
                // menu has no parent dropdown to compare against.
                if (!alignRight && parentDropDownRect.Right <= parentExclusionRect.Left)
                {
                    dropDownPosition = DropDownPosition.BelowExclusionRect;
                    dropDownPoint.X = exclusionRect.X;
                }
                else if (alignRight && parentDropDownRect.Left >= parentExclusionRect.Right)
                {
                    dropDownPosition = DropDownPosition.BelowExclusionRect;
                    dropDownPoint.X = exclusionRect.Right;
                }
            }
        }

        internal bool IsTearawayToolbarAncestor()
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

            if (manager != null)
            {
                foreach (UltraToolbar toolbar in manager.Toolbars)
                {
                    if (this.IsTearawayToolbarAncestor(toolbar))
                        return true;
                }
            }

            return false;
        }

        private bool IsTearawayToolbarAncestor(UltraToolbar toolbar)
        {
            if (toolbar.ToolbarType != ToolbarType.Tearaway)
                return false;

            ToolBase tool = toolbar.TearawayToolOwner;

            // A tearaway of this tool itself is not counted as a descendant's tearaway. Only
            // toolbars torn off tools further down count.
            if (tool == this)
                return false;

            // Walk up the owner chain of the tool that owns the tearaway toolbar
            while (tool != null)
            {
                object owner = tool.Owner;
                PopupMenuTool owningMenu = tool.OwnerInternal as PopupMenuTool;
                RibbonGroup owningGroup = owner as RibbonGroup;

                if (owningMenu != null)
                    tool = owningMenu;
                else if (owningGroup != null)
                {
                    if (owningGroup.OwningPopupTool == null)
                        return false;

                    tool = owningGroup.OwningPopupTool;
                }
                else
                    tool = owner as ToolBase;

                if (tool == this)
                    return true;
            }

            return false;
        }

        #region PopupToolExtraSharedProps class
        
        /// <summary>
        /// Class to house extra shared props, used by a tool when it becomes a super fat tool.
        /// </summary>
        /// <remarks>
        /// <para class="body">This class is used by the ToolBase.ExtraSharedProps method, which creates a subobject to hold extra shared properties. That method was created when SharedProps class was getting too large.    This way a tool could take advantage of the shared extra properties at any time without the overhead of creating a subobject.This over head is insignificant since only one instance of these properties can exist at any one time for a tool.You can create derived classes of ExtraSharedProps and use by a tool class  in any hierarchy of tools.  Ultimate derived tool class can provide ExtraSharedProps property just by passing in its own class to ToolBase.ExtraSharedProps methods.</para>
        /// <para class="body">If a tool supports super fat tool instance, it should make the class to hold extra properties available via its own ExtraSharedProps property which descends from ToolBase.ExtraSharedProps property.   For example: if apopup menu tool needed extra properties, it should provide its own ExtraSharedProps property that returned a custom properties class instance descended from the ExtraSharedProps class.</para>
        /// </remarks>
        private class PopupToolExtraSharedProps  : SubObjectBase
        {
            internal PopupToolExtraSharedProps(PopupToolBase owningTool)
            {
                this.owningTool = owningTool;
                // A new props object starts with the derived class's default arrow style, not
                // Default.
                this.dropDownArrowStyle = owningTool.DefaultDropDownArrowStyle;
            }

			private PopupToolBase owningTool;

			internal DropDownArrowStyle dropDownArrowStyle;                                          
			internal EventHandler popupProviderCloseDelegate;            
			internal bool isChecked;

            internal string keyTipForSegmentedButton;

            internal bool Checked
            {
                get
                {
                    return this.isChecked;
                }

                set
                {
                    if (value != this.isChecked)
                    {
                        this.owningTool.VerifyCanBeModified();
                        this.isChecked = value;

                        this.owningTool.CallNotifyPropChange(PropertyIds.Checked);
                    }
                }
            }

            internal DropDownArrowStyle DropDownArrowStyle
            {
                get
                {
                    return this.dropDownArrowStyle;
                }

                set
                {
                    if (value != this.dropDownArrowStyle)
                    {
                        this.owningTool.VerifyCanBeModified();

                        // Undefined enum values are rejected before being stored, so the drawing
                        // code sees only defined styles.
                        if (!Enum.IsDefined(typeof(DropDownArrowStyle), value))
                            throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_44"));

                        this.dropDownArrowStyle = value;

                        this.owningTool.CallNotifyPropChange(PropertyIds.DropDownArrowStyle);
                    }
                }
            }

            internal string KeyTipForSegmentedButton
            {
                get
                {
                    return this.keyTipForSegmentedButton;
                }
                set
                {
                    // The key tip is validated and may be rewritten before the comparison, so an
                    // input that validates to the current value causes no change.
                    ToolbarsManagerUtilities.ValidateKeyTip(ref value);
                    if (value != this.keyTipForSegmentedButton)
                    {
                        this.owningTool.VerifyCanBeModified();
                        this.keyTipForSegmentedButton = value;

                        base.NotifyPropChange(PropertyIds.KeyTipForSegmentedButton);                        
                    }
                }
            }
        }

        #endregion //PopupToolExtraSharedProps class

        #endregion // Private/Internal Methods

        #region IPopupItem Interface
        event EventHandler IPopupItem.Closed
		{
			add
			{
                // Subscribers are kept in the shared props, so every instance of the tool raises
                // the same Closed handlers.
                if (this.ExtraSharedProps.popupProviderCloseDelegate == null)
                {
                    this.ExtraSharedProps.popupProviderCloseDelegate = value;
                }
                else
                    this.ExtraSharedProps.popupProviderCloseDelegate = (EventHandler)Delegate.Combine(this.ExtraSharedProps.popupProviderCloseDelegate, value);
			}
			remove
			{
                if (this.ExtraSharedProps.popupProviderCloseDelegate != null)
				{
                    this.ExtraSharedProps.popupProviderCloseDelegate = (EventHandler)Delegate.Remove(this.ExtraSharedProps.popupProviderCloseDelegate, value);
				}
			}
		}


		/// <summary>
		/// Closes the popup window.
		/// </summary>
		void IPopupItem.Close()
		{
			// Just close the popup and return if the
			// popup info shared props exists
			if(this.ToolbarsManager == null)
				return;

			// The close is sent to the root tool, which shares its props with every instance.
			if ( this.SharedProps == null || this.SharedProps.RootTool == null)
				return;

			((PopupToolBase)this.SharedProps.RootTool).CloseDropDown();
		} // void IPopupProvider.Close()

		/// <summary>
		/// Called to display a popup.
		/// </summary>
		/// <param name="info">
		/// Specifies the information needed to display the popup.
		/// </param>
		void IPopupItem.Show(PopupInfo info)
		{
            if (this.ToolbarsManager == null)
				return;
			
            this.ToolbarsManager.ShowPopup(
                this.Key, 
                info.PreferredLocation, 
                info.SourceControl, 
                info.ExclusionRect, 
                info.Position, 
                info.Owner, 
                info.AlignRight);
		} // void IPopupProvider.Show( PopupInfo info )



		bool IPopupItem.IsDisplayed
		{
            get
            {
			    if ( this.SharedProps == null || this.SharedProps.RootTool == null)
				    return false;

			    // IsDisplayed is read from the root tool and is false when shared props or the
			    // root are missing.
			    return ((PopupToolBase)this.SharedProps.RootTool).IsOpen;
            }
		}

        System.Windows.Forms.Control IPopupItem.SourceControl
        {
            get 
            { 
                // Only a PopupToolAgentBase agent records a source control; any other agent
                // reports null.
                if( this.menuAgent is PopupToolAgentBase )
                    return ((PopupToolAgentBase)this.menuAgent).SourceControl;

                return null;
            }
        }
		#endregion //IPopupItem Interface

        #region IKeyTipContainer Interface

        void IKeyTipContainer.Deactivate()
        {
            this.OnKeyTipDeactivate();
        }

        IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
        {
            return this.GetKeyTipsInDropDown();
        }

        bool IKeyTipContainer.ReuseParentKeyTips
        {
            get
            {
                return false;
            }
        }

        #endregion //IKeyTipContainer Interface

        #region IKeyTipProviderWithDelay Interface

        KeyTipActivationResult IKeyTipProviderWithDelay.ActivateWithPotentialDelay()
        {
            IKeyTipProvider provider = this;
            bool activated = provider.Activate();

            // Delay is returned only after a successful activation while menu animation is
            // running. The caller then waits for ActivationDelayComplete, which
            // OnActivateAnimationComplete raises when the animation ends.
            if (activated &&
                this.IsSubMenuAnimationActive &&
                this.MenuAgent.IsMenuAnimationActive &&
                this.ToolbarsManager.MenuAnimationEnabled &&
                this.ToolbarsManager.MenuAnimationStyle != MenuAnimationStyle.None)
                return KeyTipActivationResult.Delay;

            if (!activated)
                return KeyTipActivationResult.Failed;

            return KeyTipActivationResult.Succeeded;
        }

        event EventHandler IKeyTipProviderWithDelay.ActivationDelayComplete
        {
            add
            {
                if (this.activateDelayCompleteDelegate == null)
                    this.activateDelayCompleteDelegate = value;
                else
                    this.activateDelayCompleteDelegate += value;
            }
            remove
            {
                if (this.activateDelayCompleteDelegate != null)
                    this.activateDelayCompleteDelegate -= value;
            }
        }

        internal void OnActivateAnimationComplete()
        {
            if (this.activateDelayCompleteDelegate != null)
                this.activateDelayCompleteDelegate(this, EventArgs.Empty);
        }

        #endregion //IKeyTipProviderWithDelay Interface

		#region CalculateLogicalSizeOfToolInstance
		/// <summary>
		/// Calculates the logical size of the tool instance.
		/// </summary>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
            if (toolbarsManager == null)
				return this.DefaultSize;

			object owner = this.Owner;
			object ownerInternal = this.OwnerInternal;
			
			// Tools with no owner, owned by the manager, inside a popup menu, or in an application
			// menu area always get the default size. The arrow is not added for them.
			if ( null == owner || owner is UltraToolbarsManager 
				|| ownerInternal is PopupMenuTool || owner is ApplicationMenuAreaBase )
				// Return the default size
				return this.DefaultSize;

			// We need to get an Arrow bitmap so that we know its size
			Size size = Size.Empty;

            bool hasArrow = this.DisplayDropDownArrow;
            if ( hasArrow )
                size = toolbarsManager.GetArrowBitmap( ArrowUIElement.ArrowOrientation.Down, this.ArrowSize ).Size;



			Size tmpSize = ButtonTool.CalculateLogicalSizeOfToolInstanceHelper(this);
            if ( hasArrow )
            {
				if (this.IsVertical)
				{
					if (toolbarsManager.TouchMetricsEnabledResolved)
						size.Height = Math.Max(size.Height, this.ImageSizeResolved.Height);

					// On a vertical tool, the arrow width plus a 4-pixel gap is added to the
					// height. Example: a 7-pixel arrow adds 11 to the height.
					tmpSize.Height += size.Width + 4;
				}
				else
				{
					if (toolbarsManager.TouchMetricsEnabledResolved)
						size.Width = Math.Max(size.Width, this.ImageSizeResolved.Width);

					// Example: an arrow 7 wide and a button 40 wide give 40 + 7 + 4 = 51. With
					// touch metrics, the arrow is first widened to the image width.
					tmpSize.Width += size.Width + 4;

				}
			}

			return tmpSize;
		}
		#endregion //CalculateLogicalSizeOfToolInstance

        #region CreateMenuAgent
        [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
        internal abstract MenuAgentBase CreateMenuAgent();
        #endregion //CreateMenuAgent

		#region GetDropDownInfo
        internal virtual bool CalculateDropDownInfo(
            out Control dropDownOwner,
            out Point dropDownPoint,
            out Rectangle rectInScreenCoordinates,
            out DropDownPosition dropDownPosition,
            out bool rightAligned)
        {
            dropDownOwner = null;
            dropDownPoint = Point.Empty;
            rectInScreenCoordinates = Rectangle.Empty;
            dropDownPosition = DropDownPosition.BelowExclusionRect;
            rightAligned = SystemInformation.RightAlignedMenus;

            ToolBase toolBeingDisplayed = this.ToolBeingDisplayed;
            Infragistics.Win.UIElement element = toolBeingDisplayed.UIElement;

            if (element == null)
                return false;

            Control control = element.Control;
            if (control == null || control.IsDisposed || control.Disposing)
                return false;

            // Every later position is taken from the displayed element's rectangle in screen
            // coordinates. A tool with no element or no live control returns false, and the caller
            // then shows nothing.
            rectInScreenCoordinates = control.RectangleToScreen(element.Rect);
            UltraToolbarsManager toolbarsManager = toolBeingDisplayed.ToolbarsManager;
            if (null != toolbarsManager)
                rightAligned = toolbarsManager.RightAlignedMenusResolved;

            //  Are we a menu item?
            if (toolBeingDisplayed.OwnerIsMenuInternal)
            {
                //  If so, use the parent menu's owning control.
                dropDownOwner = toolBeingDisplayed.OwningMenuInternal.MenuAgent.PopupControl;

                //  Set the drop down position.
                if (rightAligned)
                {
                    // In a menu, the submenu opens beside the item at its top edge. It goes to the
                    // left edge when menus are right-aligned and to the right edge otherwise.
                    dropDownPoint = new Point(rectInScreenCoordinates.Left, rectInScreenCoordinates.Top);
                    dropDownPosition = DropDownPosition.BelowExclusionRect;
                }
                else
                {
                    dropDownPoint = new Point(rectInScreenCoordinates.Right, rectInScreenCoordinates.Top);
                    dropDownPosition = DropDownPosition.BelowExclusionRect;
                }
            }
            else
            {
                //  This tool is on a toolbar

                //  If the tool is on the backstage, simply return the required data.
                if (toolBeingDisplayed.IsOnBackStage)
                {
                    // When the tool is on the backstage, the popup is placed entirely by the file
                    // menu's popup control. The point and rectangle are emptied on purpose.
                    var backStage = toolBeingDisplayed.UltimateOwner as NavigationMenu;
                    
                    dropDownOwner = backStage.FileMenu.MenuAgent.PopupControl;
                    dropDownPosition = DropDownPosition.BelowExclusionRect;

                    dropDownPoint = Point.Empty;
                    rectInScreenCoordinates = Rectangle.Empty;
                    rightAligned = true;
                    return true;
                }

                //  The dropdown is to be on an application menu (special case)
                if (toolBeingDisplayed.OwnerIsApplicationMenuArea)
                {
                    dropDownOwner = toolBeingDisplayed.OwningApplicationMenuArea.ApplicationMenu.MenuAgent.PopupControl;

                    if (toolBeingDisplayed.OwningApplicationMenuArea is ApplicationMenuLeftArea)
                    {                        
                        // For the left area of the application menu, the dropdown goes to a fixed
                        // rectangle owned by the application menu. It ignores the tool's own
                        // position.
                        dropDownPoint = control.PointToScreen(toolbarsManager.Ribbon.ApplicationMenu.LeftAreaOwnedMenuDropDownRect.Location);

                        dropDownPosition = DropDownPosition.BelowExclusionRect;
                    }
                    else
                    {
                        if (rightAligned)
                        {
                            dropDownPoint = new Point(rectInScreenCoordinates.Left, rectInScreenCoordinates.Top);
                            dropDownPosition = DropDownPosition.BelowExclusionRect;
                        }
                        else
                        {
                            dropDownPoint = new Point(rectInScreenCoordinates.Right, rectInScreenCoordinates.Top);
                            dropDownPosition = DropDownPosition.BelowExclusionRect;
                        }
                    }
                    
                    return true;
                }

                //  The dropdowns don't overlap the toolbars in the Office 2000 style.
                bool dontOverlapMenuBorders = !this.OverlapMenuBorders;

                if (this is TaskPaneToolbarMenuTool)
                {
                    dropDownPosition = DropDownPosition.BelowExclusionRect;

                    if (dontOverlapMenuBorders)
                    {
                        // The task pane menu's right edge lines up with the tool's right edge.
                        // Example: the tool's right edge is at 200 and the required dropdown width
                        // is 150, so the dropdown starts at x = 50.
                        dropDownPoint = new Point(
                            rectInScreenCoordinates.Right - this.MenuAgent.CalculateRequiredDropDownSize().Width,
                            rectInScreenCoordinates.Bottom);
                    }
                    else
                    {
                        // When borders overlap, moving the point up by one pixel makes the popup's
                        // top border cover the tool's bottom border.
                        dropDownPoint = new Point(
                            rectInScreenCoordinates.Right - this.MenuAgent.CalculateRequiredDropDownSize().Width,
                            rectInScreenCoordinates.Bottom - 1);
                    }
                }
                //  If the menu is vertically arranged (Left or Right), set the drop down position to
                //  the right or left based on right aligned status.
                else if (toolBeingDisplayed.IsArrangedVertically)
                {
                    //  Set the drop down position.
                    if (rightAligned)
                    {
                        dropDownPosition = DropDownPosition.BelowExclusionRect;
                        dropDownPoint = new Point(rectInScreenCoordinates.X, rectInScreenCoordinates.Top);
                    }
                    else
                    {
                        dropDownPosition = DropDownPosition.BelowExclusionRect;

                        if (dontOverlapMenuBorders)
                            dropDownPoint = new Point(rectInScreenCoordinates.Right, rectInScreenCoordinates.Top);
                        else
                            dropDownPoint = new Point(rectInScreenCoordinates.Right - 1, rectInScreenCoordinates.Top);
                    }
                }
                //  If the menu is horizontally arranged (Top or Bottom), use the left or right
                //  position, again by right aligned status.
                else
                {
                    dropDownPosition = DropDownPosition.BelowExclusionRect;

                    if (rightAligned)
                    {
                        if (dontOverlapMenuBorders)
                            dropDownPoint = new Point(rectInScreenCoordinates.Right, rectInScreenCoordinates.Bottom);
                        else
                            dropDownPoint = new Point(rectInScreenCoordinates.Right, rectInScreenCoordinates.Bottom - 1);
                    }
                    else
                    {
                        if (dontOverlapMenuBorders)
                            dropDownPoint = new Point(rectInScreenCoordinates.X, rectInScreenCoordinates.Bottom);
                        else
                            dropDownPoint = new Point(rectInScreenCoordinates.X, rectInScreenCoordinates.Bottom - 1);
                    }
                }

                // If all the borders overlap, then show the drop down exclusive of the borders so
                // that the border does not overlap the menu.
                if (!dontOverlapMenuBorders)
                    rectInScreenCoordinates = PopupToolUIElement.GetMenuDropDownExclusionRect(rectInScreenCoordinates, dropDownPosition);

                dropDownOwner = this.GetDropDownOwner(element);
            }

            return true;
        }
		#endregion //GetDropDownInfo	

		#region CloseDropDown

		internal void CloseDropDown()
		{
			this.CloseDropDown(false);
		}

		internal void CloseDropDown( bool delay )
		{
            if (this.menuAgent != null)
                this.menuAgent.CloseDropDown(delay);
		}
		#endregion // CloseDropDown

		#region DropDown
        
        /// <summary>
		/// Uses information from CalculateDropDownInfo to display the Popup.
		/// </summary>
		public void DropDown()
		{
			this.DropDown(false);
		}

		internal void DropDown( bool delay )
		{
            this.DropDown(delay, this.GetSplitMonitorAction()); 
		}

        internal void DropDown(SplitMonitorAction splitMonitorAction)
        {
            this.DropDown(false, splitMonitorAction);
        }

        /// <summary>
        /// The checks below run in a fixed order. First the owner is validated (menu open, toolbar
        /// visible, ribbon group shown, and so on), then Enabled. Only after both does an open
        /// popup return quietly. So asking to drop down a hidden or disabled tool always throws,
        /// even when its popup is already open.
        /// </summary>
        internal void DropDown(bool delay, SplitMonitorAction splitMonitorAction)
		{
            // Use the ToolBeingDisplayed property to route the call to subtoolinstane since this
            // gets called on base tools by SubToolInstance.
            //
            ToolBase tool = this.ToolBeingDisplayed;

            // A root tool is never placed on any surface, so there is nothing to position its
            // popup against.
            if (tool.IsRootTool)
                throw new InvalidOperationException(SR.GetString("LE_V2_Exception_38"));

            //if the owner is a menu make sure that the owning menu is displayed
            if (tool.OwnerIsMenuInternal)
            {
                if (tool.OwningMenuInternal.IsOpen == false)
                    throw new InvalidOperationException(SR.GetString("LE_V2_Exception_39"));
            }
            //if the owner is a toolbar make sure that the owning toolbar is visible
            //unless it is a tearaway toolbar whose owning tool is open
            else if (tool.OwnerIsToolbarInternal)
            {
				PopupToolBase tearawayToolOwner = tool.OwningToolbarInternal.TearawayToolOwnerInternal as PopupToolBase;
				// A tool on a tearaway toolbar may drop down while that toolbar is hidden,
				// provided the popup tool that owns the tearaway is open. The visibility check
				// applies only when no such open owner exists.
				if (tearawayToolOwner == null || !tearawayToolOwner.IsMenuAgentCreated || !tearawayToolOwner.MenuAgent.IsOpen)
				{
					if (tool.OwningToolbarInternal.VisibleResolved == false)
						throw new InvalidOperationException(SR.GetString("LE_V2_Exception_40"));
				}

				// If this is embedded tool then don't initialize the dropdown now,
				// but wait until the toolbar is displayed.
				//
				PopupControlContainerTool popupControlTool = tool as PopupControlContainerTool;

				// An embedded dropdown control is shown together with its toolbar, so no separate
				// drop-down happens here.
				if (popupControlTool != null && popupControlTool.ShowAsDropDownControl == true)
					return;
            }
            else if (tool.OwnerIsApplicationMenuAreaBase)
            {
                if (tool.OwningApplicationMenuAreaBase.FileMenu.IsOpen == false)
                    throw new InvalidOperationException(SR.GetString("LE_V2_Exception_39"));
            }
            else if (tool.OwnerIsRibbonGroup)
            {
				RibbonGroup owningGroup = tool.OwningRibbonGroup;

                if (owningGroup.OwningPopupTool != null)
                {
                    // If this Group is part of a Group Popup Menu, only Drop down the ddm if
                    // the Group Popup Menu is currently open
					if (owningGroup.OwningPopupTool.IsOpen == false)
                        throw new InvalidOperationException(SR.GetString("PopupToolBase_InvalidDropOntoHiddenGroup"));
                }
                else
                {
                    // Only Drop down the ddm if the Group's Tab is Selected and the Ribbon is in View,
                    // and, when the group is collapsed, its popup is open.
                    if (owningGroup.Ribbon.IsTabPageInView == false || 
                        owningGroup.Tab != owningGroup.Ribbon.SelectedTab ||
                        (owningGroup.Layout.IsCollapsed && owningGroup.IsGroupPopupOpen == false))
                    {
						throw new InvalidOperationException(SR.GetString("PopupToolBase_InvalidDropOntoHiddenGroup"));
                    }
                }
            }
            else if (tool.IsOnBackStage)
            {
                if (tool.ToolbarsManager.Ribbon.ApplicationMenu2010.IsOpen == false)
                    throw new InvalidOperationException(SR.GetString("LE_V2_Exception_39"));
            }
            else
                throw new InvalidOperationException(SR.GetString("LE_V2_Exception_41"));

            //If the tool isn't enabled then ignore this request
            if (tool.EnabledResolved == false)
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_42") );

            if (this.IsOpen)
                return;

            // Set the active content tool in the backstage
            if (tool.IsOnBackStage)
            {
                // The backstage has to know its active content tool before the popup is placed.
                // CalculateDropDownInfo then positions a backstage popup below the exclusion rect
                // of the file menu's popup control.
                tool.ToolbarsManager.Ribbon.ApplicationMenu2010.NavigationMenu.SetActiveContentToolInternal(this);
            }

            Control dropDownOwner;
            Point dropDownPoint;
            Rectangle rectInScreenCoordinates;
            DropDownPosition dropDownPos;
            bool rightAligned;

            if (this.CalculateDropDownInfo(
                    out dropDownOwner,
                    out dropDownPoint,
                    out rectInScreenCoordinates,
                    out dropDownPos,
                    out rightAligned))
            {
                // Do the dropdown
                //
                this.DropDown(
                    dropDownOwner,
                    dropDownPoint,
                    rectInScreenCoordinates,
                    dropDownPos,
                    delay,
                    false,
                    rightAligned,
                    !tool.ToolbarsManager.Customizing,
                    null, 
                    splitMonitorAction);
            }
		}

		/// <summary>
		/// Called when the Popup is displayed.
		/// </summary>
		/// <param name="owningControl">The control in which the popup is created within.</param>
		/// <param name="point">Specifies the left or right x-coordinate (application coordinates) of the popup.</param>
		/// <param name="exclusionRect">If a right-aligned popup needs to be shifted to fit or if a left-aligned popup needs to be shifted to fit, the popup cannot overlap this rect.</param>
		/// <param name="dropDownPosition">Position of the DropDown in relation to a point.</param>
		/// <param name="delay">If true, the popup will be displayed after a specified delay.</param>
		/// <param name="closeIfAlreadyOpen">If true and the popup is already opened than close it.</param>		
        /// <param name="alignRight">Rtl aligned</param>
		/// <param name="autocloseDropdown">When false the dropdown won't close itself.</param>
		/// <param name="sourceControl">The source control of the dropdown.</param>
		internal void DropDown(
			Control owningControl,
            Point point,
            Rectangle exclusionRect,
			DropDownPosition dropDownPosition,
			bool delay,
            bool closeIfAlreadyOpen,
            bool alignRight,
            bool autocloseDropdown,
            Control sourceControl)
        {
            this.DropDown(owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, alignRight, autocloseDropdown, sourceControl, this.GetSplitMonitorAction());
        }

        internal void DropDown(
                Control owningControl,
                Point point,
                Rectangle exclusionRect,
                DropDownPosition dropDownPosition,
                bool delay,
                bool closeIfAlreadyOpen,
                bool alignRight,
                bool autocloseDropdown,
                Control sourceControl, 
                SplitMonitorAction splitMonitorAction)
        {
            this.DropDown(owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, alignRight, autocloseDropdown, sourceControl, splitMonitorAction, false);
        }

        internal void DropDown(
			Control owningControl,
            Point point,
            Rectangle exclusionRect,
			DropDownPosition dropDownPosition,
			bool delay,
            bool closeIfAlreadyOpen,
            bool alignRight,
            bool autocloseDropdown,
            Control sourceControl, 
            SplitMonitorAction splitMonitorAction, 
            bool showMiniToolbar)
        {
            // The menu agent is created on first drop-down. An existing agent has its contents
            // refreshed instead, because it is being shown again.
            if (this.menuAgent == null)
            {
                this.menuAgent = this.CreateMenuAgent();
            }
            else
            {
				// A popup-control agent shared between instances is re-pointed at the instance
				// being shown now.
				if ( this.menuAgent is PopupControlContainerAgent && this.AttachedParentTool != null )
					((PopupControlContainerAgent)this.menuAgent).VerifyParentTool( this.AttachedParentTool );

                // The contents are refreshed only on reuse, because a newly created agent already
                // holds current contents.
                this.RefreshDropDownContents();
            }

            // CreateMenuAgent may return null, in which case no popup is shown.
            if (this.menuAgent == null)
                return;

            //Set PopupToolAgentBase's sourceControl here
            //We have to do it in the case where the tool uses a custom menu agent,
            //because then the MenuAgent cast to PopupToolAgentBase would fail

            if (this.menuAgent is PopupToolAgentBase)
            {                    
                ((PopupToolAgentBase)this.menuAgent).InternalSetSourceControl( sourceControl );                    
            }

            //Add the ability to reposition drop downs              
            this.AdjustDropdownInfo(ref dropDownPosition, ref point, exclusionRect, alignRight);

            this.menuAgent.DropDown(owningControl, point, exclusionRect, dropDownPosition,
                delay, closeIfAlreadyOpen, alignRight, autocloseDropdown, splitMonitorAction, showMiniToolbar);
		}

        internal bool DropDownOnKeyTipActivation(IKeyTipProvider activatedProvider)
        {
            ToolBase actualTool = this.ToolBeingDisplayed;

            KeyTipManager keytipManager = actualTool.ToolbarsManager.Ribbon.KeyTipManager;

            // Before we drop down the popup, store off the value of the isProviderInPendingActivation
            // flag as we need it after the DropDown call. If we compare the provider we are activating
            // with the provider in the keytip manager AFTER activation, we won't get an accurate result.
            bool wasProviderPendingActivation = keytipManager.ProviderPendingActivation == activatedProvider;

            if (actualTool.OwnerIsRibbonGroup)
            {
                // A collapsed group must open its own group popup first; otherwise DropDown would
                // throw because the group is hidden.
                if (actualTool.OwningRibbonGroup.Layout.IsCollapsed)
                    keytipManager.ActivateKeyTipProvider(actualTool.OwningRibbonGroup);
            }

            else if (actualTool.OwnerIsToolbarInternal && actualTool.BumpedFromToolbar && actualTool.OwningToolbarInternal.QuickCustomizeTool != null)
            {
                keytipManager.ActivateKeyTipProvider(actualTool.OwningToolbarInternal.QuickCustomizeTool);
            }

            // Compare the value of the flag captured before the ActivateKeyTipProvider with the value after
            // the Keytip is activated.  If they do not match, then we should exit early and not open the dropdown.
            if (wasProviderPendingActivation && keytipManager.ProviderPendingActivation != activatedProvider)
                return false;

            actualTool.BringIntoView();
            this.DropDown();            

            // The result reports whether the popup actually opened, not merely that DropDown was
            // called.
            return this.IsOpen;
        }
		#endregion //DropDown

        #region GetDropDownOwner

        //helper function to return the control to use as the owner of the popup
        internal Control GetDropDownOwner( UIElement element )
        {
			return this.GetDropDownOwner(element.Control);
        }

		internal Control GetDropDownOwner(Control control)
		                {
		                    Control tmp = null;
		                    UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
		                    if (this.OwnerIsRibbonGroup)
		                    {
		                        // If the Ribbon has a null Container, then we should use the control being passed in.
		                        tmp = (control == toolbarsManager.Ribbon.RibbonContainer) ? toolbarsManager.DockWithinContainer : control;
		                    }
		                    else if (this.OwningToolbarInternal.ToolbarType == ToolbarType.Tool ||
		                        this.OwningToolbarInternal.ToolbarType == ToolbarType.QuickAccessToolbar)
		                    {
		                        tmp = toolbarsManager.DockWithinContainer;
		                    }
		                    else
		                    {
		                        tmp = control;
		                    }
		                    return tmp;
		                }

        #endregion //GetDropDownOwner

		#region GetDropDownPoint

		// helper function to return the point at which the dropdown is to start showing
		internal Point GetDropDownPoint( Rectangle popupToolRect )
		{
			bool rightAligned = this.ToolbarsManager.RightAlignedMenusResolved;

			bool overlapMenuBorders = this.OverlapMenuBorders;

			// If the menu is vertically arranged (Left or Right), set the drop down position to
			// the right or left based on right aligned status.
			if ( this.IsArrangedVertically )
			{
				// The same rules as CalculateDropDownInfo, worked from a given rectangle. When
				// menus are right-aligned on a vertical toolbar, overlap moves the point one pixel
				// right (X + 1) instead of left.
				if (rightAligned)
				{
					if (!overlapMenuBorders)
						return new Point( popupToolRect.X, popupToolRect.Top );
					else
						return new Point( popupToolRect.X + 1, popupToolRect.Top );
				}
				else
				{
					if ( !overlapMenuBorders )
						return new Point(popupToolRect.Right, popupToolRect.Top);
					else
						return new Point(popupToolRect.Right - 1, popupToolRect.Top);
				}

			}
			else
			{
				// If the menu is horizontally arranged (Top or Bottom), use the left or right
				// position, again by right aligned status.
				//
				if (rightAligned)
				{
					if (!overlapMenuBorders)
						return new Point(popupToolRect.Right, popupToolRect.Bottom);
					else
						return new Point(popupToolRect.Right, popupToolRect.Bottom - 1);
				}
				else
				{
					if (!overlapMenuBorders)
						return new Point(popupToolRect.X, popupToolRect.Bottom);
					else
						return new Point(popupToolRect.X, popupToolRect.Bottom - 1);
				}
			}
		}
		#endregion // GetDropDownPoint	

        #region GetKeyTipsInDropDown    
    
        internal virtual IKeyTipProvider[] GetKeyTipsInDropDown()
        {
            // By default the dropdown has no key tips. Derived tools supply their own.
            return new IKeyTipProvider[0];
        }
        #endregion //GetKeyTipsInDropDown

        #region GetTools
        internal virtual ToolsCollectionBase GetTools()
        {
            return null;
        }
        #endregion //GetTools  
      
        #region OnKeyTipDeactivate

        internal virtual void OnKeyTipDeactivate()
        {
            // Don't perform special logic. Simply close the menu since
            // we are closing up the KeyTip ui
            this.MenuAgent.CloseDropDown(false, false);
        }
        #endregion //OnKeyTipDeactivate

        #region RefreshDropDownContents    
    
        /// <summary>
        /// Called before an existing dropdown is displayed again so that its contents can be refreshed.
        /// </summary>
        protected internal virtual void RefreshDropDownContents()
        {
            
        }
        #endregion //RefreshDropDownContents   

		// Made internal until PopupContent property is surfaced.
		//
		internal void ReattachPopupToolbarOnMerge( UltraToolbar toolbar )
		{
			this.popupToolbar = toolbar;
		}

        internal void RemoveDescendantTearawayToolbars()
        {
            UltraToolbarsManager manager = this.ToolbarsManager;
                                        
            if ( manager == null )
                return;
                                    
            // iterate through all of the toolbars and remove those that
            // are tearoff toolbars for some ddm tool or one of its descendants
            object[] toolbars = manager.Toolbars.All;

            foreach( UltraToolbar toolbar in toolbars )
            {
                if (toolbar.ToolbarType != ToolbarType.Tearaway)
                    continue;

                if ( manager.Toolbars.IndexOf( toolbar ) < 0 )
                    continue;

                if ( !IsTearawayToolbarAncestor(toolbar) )
                    continue;

                manager.Toolbars.Remove( toolbar );
            }
        }


        internal void RepositionDropDown(Point newLocation, Rectangle newExclusionRect)
        {
            if (!this.IsOpen)
                return;

            bool rightAligned = false;

            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

            if (null != toolbarsManager)
                rightAligned = toolbarsManager.RightAlignedMenusResolved;
            else
            {
                rightAligned = SystemInformation.RightAlignedMenus;
            }

            // Right-aligned menus open down and to the left. AdjustDropdownInfo may then move the
            // X of the new location to match the parent submenu.
            DropDownPosition ddPosition = rightAligned ? DropDownPosition.BelowExclusionRect : DropDownPosition.BelowExclusionRect;

            //Add the ability to reposition drop downs              
            this.AdjustDropdownInfo(ref ddPosition, ref newLocation, newExclusionRect, rightAligned);
            
            this.MenuAgent.RepositionDropDown( newLocation, newExclusionRect );
        }

		internal SplitMonitorAction GetSplitMonitorAction()
		{
			PopupMenuTool popupMenuTool = this as PopupMenuTool;
			SplitMonitorAction splitMonitorAction = this.DefaultSplitMonitorAction;
			// Popup menus fold their multi-monitor setting into the default split action. Other
			// tools use the default, which is Reposition.
			if (popupMenuTool != null)
				splitMonitorAction = ToolbarsManagerUtilities.ResolveSplitMonitorAction(popupMenuTool.SettingsResolved.MultiMonitorDropDownBehaviorResolved, splitMonitorAction);

			return splitMonitorAction;
		}
		#region Public Methods

		#region ClosePopup
		/// <summary>
		/// Closes the tool's popup and any sibling and child popups that are open based on this tool or its
		/// tool instances.
		/// </summary>
        public void ClosePopup() 
        {
            // Instances of the attached parent tool are closed first, then every instance sharing
            // these props, then this tool. A popup opened from any instance is closed.
            if (this.AttachedParentTool != null)
            {
                // Iterate thru the tool instances and close any child tool popups
                foreach( ToolBase tool in this.AttachedParentTool.SharedProps.ToolInstances )
                {
                    if (tool == null )
                        continue;

                    PopupToolBase popupTool = tool.UnderlyingTool as PopupToolBase;
                    if (popupTool != null && popupTool.IsOpen)
                    {
                        popupTool.CloseDropDown();
                    }
                }
            }
            // Iterate through all the shared property instances that might have their ddms open and close them
            foreach (PopupToolBase ptb in this.SharedProps.ToolInstances)
            {
                if (ptb != null && ptb.IsOpen)
                    ptb.CloseDropDown();
            }
            if (this.IsOpen)
            {
                this.CloseDropDown();			
            }
        }
		#endregion //ClosePopup

		#region InitializeChecked
		/// <summary>
		/// This method is provided to initially set the checked state of a popup tool without firing 
		/// the ToolClick event.  This method can only be called before the tool has been added to a collection.  
		/// After the tool is added to a collection, this property must be modified directly, and the ToolClick 
		/// event will be invoked.
		/// </summary>
		/// <param name="isChecked">true or false to set the checked state of the popup tool.</param>
		public void InitializeChecked( bool isChecked )
		{
			// This writes the shared props directly, so no ToolClick is raised, unlike the Checked
			// setter.
			this.ExtraSharedProps.Checked = isChecked;
		}
		#endregion //InitializeChecked
		
		#region Reset

        /// <summary>
        /// Resets all properties that support default values to their default values.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            this.ResetDropDownArrowStyle();
            this.ResetKeyTipForSegmentedButton();
            this.ResetChecked();
        }
		#endregion //Reset

        #region ShowPopup

        /// <summary>
        /// Displays the tools popup at the current mouse position.
        /// </summary>
        public void ShowPopup()
        {
            this.ShowPopup(Control.MousePosition);
        }

        /// <summary>
        /// Displays the tools popup at a specified location.
        /// </summary>
        /// <param name="screenPoint">The point at which the tool's popup is displayed. This point is assumed to be in screen coordinates. This point represents the upper right corner of the popup, not the top left corner if the right aligned style is turned off in Control Panel.</param>
        ///  <seealso cref="UltraToolbarsManager.ShowPopup(String, Point, Control, Rectangle, DropDownPosition, Control)"/>
        public void ShowPopup(Point screenPoint)
        {
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
            if (toolbarsManager == null)
                throw new InvalidOperationException(SR.GetString("LE_V2_Exception_43"));

            toolbarsManager.ShowPopupHelper(this, screenPoint, Rectangle.Empty, DropDownPosition.BelowExclusionRect, null, null);
        }

        /// <summary>
        /// Displays the tools popup at a specified location.
        /// </summary>
        /// <param name="screenPoint">The point at which the tool's popup is displayed. This point is assumed to be in screen coordinates. This point represents the upper right corner of the popup, not the top left corner if the right aligned style is turned off in Control Panel.</param>
        /// <param name="owner">Owning control.</param>
        ///  <seealso cref="UltraToolbarsManager.ShowPopup(String, Point, Control, Rectangle, DropDownPosition, Control)"/>
        public void ShowPopup(Point screenPoint, Control owner)
        {
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
            if (toolbarsManager == null)
                throw new InvalidOperationException(SR.GetString("LE_V2_Exception_43"));

            toolbarsManager.ShowPopupHelper(this, screenPoint, Rectangle.Empty, DropDownPosition.BelowExclusionRect, null, owner);
        }

		/// <summary>
		/// Displays the tool's popup using the location defaults from CalculateDropDownInfo and the specified
		/// exclude position.
		/// </summary>
		/// <param name="screenPoint">The point at which the tool's popup is displayed. This point is assumed to be in screen coordinates. This point represents the upper right corner of the popup, not the top left corner if the right aligned style is turned off in Control Panel.</param>
		/// <param name="exclusionRect">The rectangle to use for the exclusion rect when positioning (eq a tooltip).</param>
		/// <param name="dropdownPosition">The position of the ddm in relation to the point.</param>
		///  <seealso cref="UltraToolbarsManager.ShowPopup(String, Point, Control, Rectangle, DropDownPosition, Control)"/>
		public void ShowPopup(Point screenPoint, Rectangle exclusionRect, DropDownPosition dropdownPosition)
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			if (toolbarsManager == null)
				throw new InvalidOperationException(SR.GetString("LE_V2_Exception_43"));

			toolbarsManager.ShowPopupHelper(this, screenPoint, exclusionRect, dropdownPosition, null, null);
		}

		/// <summary>
		/// Displays the tool's popup using the location defaults from CalculateDropDownInfo, the specified
		/// exclude position and the specified owner.
		/// </summary>
		/// <param name="screenPoint">The point at which the tool's popup is displayed. This point is assumed to be in screen coordinates. This point represents the upper right corner of the popup, not the top left corner if the right aligned style is turned off in Control Panel.</param>
		/// <param name="exclusionRect">The rectangle to use for the exclusion rect when positioning (eq a tooltip).</param>
		/// <param name="dropdownPosition">The position of the ddm in relation to the point.</param>
		/// <param name="owner">Owning control.</param>
		///  <seealso cref="UltraToolbarsManager.ShowPopup(String, Point, Control, Rectangle, DropDownPosition, Control)"/>
		public void ShowPopup(Point screenPoint, Rectangle exclusionRect, DropDownPosition dropdownPosition, Control owner)
		{
			this.ShowPopup(screenPoint, exclusionRect, dropdownPosition, owner, false);
		}
		
        /// <summary>
		/// Displays the tool's popup using the location defaults from CalculateDropDownInfo, the specified
		/// exclude position and the specified owner.
        /// </summary>
        /// <param name="screenPoint">The point at which the tool's popup is displayed. This point is assumed to be in screen coordinates. This point represents the upper right corner of the popup, not the top left corner if the right aligned style is turned off in Control Panel.</param>
        /// <param name="exclusionRect">The rectangle to use for the exclusion rect when positioning (eq a tooltip).</param>
		/// <param name="dropdownPosition">The position of the ddm in relation to the point.</param>
		/// <param name="owner">Owning control.</param>
		/// <param name="showMiniToolbar">Whether popup mini-toolbar UIE will be displayed.</param>
        ///  <seealso cref="UltraToolbarsManager.ShowPopup(String, Point, Control, Rectangle, DropDownPosition, Control)"/>
        public void ShowPopup(Point screenPoint, Rectangle exclusionRect, DropDownPosition dropdownPosition, Control owner, bool showMiniToolbar)
        {
            this.ShowPopup(screenPoint, exclusionRect, dropdownPosition, owner, showMiniToolbar, null);

        }

		/// <summary>
		/// Displays the tool's popup using the location defaults from CalculateDropDownInfo, the specified
		/// exclude position and the specified owner.
		/// </summary>
		/// <param name="screenPoint">The point at which the tool's popup is displayed. This point is assumed to be in screen coordinates. This point represents the upper right corner of the popup, not the top left corner if the right aligned style is turned off in Control Panel.</param>
		/// <param name="exclusionRect">The rectangle to use for the exclusion rect when positioning (eq a tooltip).</param>
		/// <param name="dropdownPosition">The position of the ddm in relation to the point.</param>
		/// <param name="owner">Owning control.</param>
		/// <param name="showMiniToolbar">Whether popup mini-toolbar UIE will be displayed.</param>
		/// <param name="sourceControl">The source control of the dropdown.</param>
		///  <seealso cref="UltraToolbarsManager.ShowPopup(String, Point, Control, Rectangle, DropDownPosition, Control)"/>
		public void ShowPopup(Point screenPoint, Rectangle exclusionRect, DropDownPosition dropdownPosition, Control owner, bool showMiniToolbar, Control sourceControl)
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			if (toolbarsManager == null)
				throw new InvalidOperationException(SR.GetString("LE_V2_Exception_43"));

			// Only this overload passes the resolved right-alignment and the mini-toolbar flag.
			toolbarsManager.ShowPopupHelper(this, screenPoint, exclusionRect, dropdownPosition, sourceControl, owner, toolbarsManager.RightAlignedMenusResolved, showMiniToolbar);
		}        
        #endregion //ShowPopup
        
        #endregion //Public Methods

		#region Protected Methods

		/// <summary>
		/// Informs derived classes that the PopupToolbar has been created.
		/// </summary>
		protected virtual void OnPopupToolbarCreated()
		{
		}
		#endregion //Protected Methods

        #region ExtraSharedPropsCount

        /// <summary>
        /// Returns the number of extra shared props objects supported by the tool.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Specifies the number of sharedprop instances that can be manage by the tool when it becomes a 
        /// <see cref="ToolsCollectionBase.AddSuperFatTool">super fat tool</see>.Derived tool classes can override the count by incrementing the value obtained from the base class. Derived tool classes also
        /// share their extra props class instances. For example, <b>PopupToolBase.PopupToolExtraSharedProps</b> class shares its class
        /// instance with  <b>PopupMenuTool.PopupMenuToolExtraSharedProps</b> class by means of <b>PopupMenuTool.ExtraSharedPropsCount</b>
        /// property.
        /// </para>
        /// <para class="body">
        /// Here is an example of overriding this property by a derrived class:<br/>
        /// 
        /// <c>
        /// protected override int ExtraSharedPropsCount 
        /// {
        ///		get
        ///        {
        ///			return base.ExtraSharedPropsCount + 1;
        ///        }
        ///    }
        /// </c>
        /// </para>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int ExtraSharedPropsCount 
        {
            get
            {				
                // Derived tools add their own slot on top of this count, so this value must stay
                // equal to the index used by ExtraSharedProps plus one.
                return base.ExtraSharedPropsCount + 1;
            }
        }				// ExtraSharedPropsCount
        #endregion //ExtraSharedPropsCount

        #region ExtraSharedProps
		
        private PopupToolExtraSharedProps ExtraSharedProps
        {
            get
            {
                // This tool's extra props sit in the slot just after the ones used by base
                // classes. That matches ExtraSharedPropsCount returning base + 1. Example: if the
                // base uses 2 slots (indexes 0 and 1), this class uses index 2 and reports a count
                // of 3.
                PopupToolExtraSharedProps props = this.GetExtraSharedProps( base.ExtraSharedPropsCount ) as PopupToolExtraSharedProps;
                if (props == null)
                {
                    // Create and ExtraSharedProps object and initialize it based on
                    // our properties (if we have any)
                    props = new PopupToolExtraSharedProps(this);

                    this.SetExtraSharedProps(props, base.ExtraSharedPropsCount);
                }

                return props;
            }
        }

        #endregion //ExtraSharedProps

        #region PopupToolBaseUiaProviderStub

        /// <summary>
		/// Represents a popup tool accessibility object.
		/// </summary>
		public class PopupToolBaseUiaProviderStub : ToolBase.ToolBaseUiaProviderStub, System.Windows.Automation.Provider.IExpandCollapseProvider
        {
            #region Member Variables

            private PopupToolSegmentButtonUiaProviderStub segmentStub;
            private PopupToolDropDownButtonUiaProviderStub dropDownButtonStub;

            #endregion //Member Variables
            
            #region Constructor

            internal PopupToolBaseUiaProviderStub(PopupToolBase tool)
                : base(tool) { }

            #endregion //Constructor

            #region Base class override

            #region GetControlType

            /// <summary>
            /// Returns the control type of the tool.
            /// </summary>
            public override System.Windows.Automation.ControlType GetControlType()
            {
                if (this.PopupTool.IsSegmentedDropDownArrowStyle)
                    return System.Windows.Automation.ControlType.SplitButton;

                return System.Windows.Automation.ControlType.MenuItem;
            }

            #endregion //GetControlType

            #region GetOrderedChildStubList

            /// <summary>
            /// Returns the ordered list of child stubs.
            /// </summary>
            protected override List<Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub> GetOrderedChildStubList()
            {
                // Both child entries are null unless the arrow is segmented, because the stub
                // getters return null in that case.
                List<Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub> stubs = new List<Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub>(2);

                stubs.Add(this.SegmentStub);
                stubs.Add(this.DropDownButtonStub);

                return stubs;
            }

            #endregion //GetOrderedChildStubList

            #region GetProviderFromUIElement

            internal override System.Windows.Automation.Provider.IRawElementProviderFragment GetProviderFromUIElement(UIElement elementUnderPoint)
            {
                if (this.PopupTool.IsSegmentedDropDownArrowStyle)
                {
                    // The dropdown button is checked before the button element, so a point inside
                    // the arrow maps to the arrow stub.
                    if (elementUnderPoint.GetAncestor(typeof(PopupToolDropDownButtonUIElement)) != null)
                        return this.DropDownButtonStub.Provider;

                    if (elementUnderPoint.GetAncestor(typeof(ButtonToolUIElement)) != null)
                        return this.SegmentStub.Provider;
                }

                return null;
            }

            #endregion //GetProviderFromUIElement

            #endregion //Base class override
            
            #region Properties

            #region DropDownButtonStub

            private PopupToolDropDownButtonUiaProviderStub DropDownButtonStub
            {
                get
                {
                    PopupToolBase popupTool = this.PopupTool;

                    if (false == popupTool.IsSegmentedDropDownArrowStyle)
                        return null;

                    if (null == this.dropDownButtonStub)
                        this.dropDownButtonStub = new PopupToolDropDownButtonUiaProviderStub(popupTool, this);

                    return this.dropDownButtonStub;
                }
            }

            #endregion //DropDownButtonStub

            #region PopupTool

            internal PopupToolBase PopupTool
            {
                get { return this.Tool as PopupToolBase; }
            }

            #endregion //PopupTool

            #region SegmentStub

            private PopupToolSegmentButtonUiaProviderStub SegmentStub
            {
                get
                {
                    PopupToolBase popupTool = this.PopupTool;

                    if (false == popupTool.IsSegmentedDropDownArrowStyle)
                        return null;

                    if (null == this.segmentStub)
                        this.segmentStub = new PopupToolSegmentButtonUiaProviderStub(popupTool, this);

                    return this.segmentStub;
                }
            }

            #endregion //SegmentStub

            #endregion //Properties

            #region IExpandCollapseProvider Members

            void System.Windows.Automation.Provider.IExpandCollapseProvider.Collapse()
            {
                this.PopupTool.CloseDropDown();
            }

            void System.Windows.Automation.Provider.IExpandCollapseProvider.Expand()
            {
                this.PopupTool.DropDown();
            }

            System.Windows.Automation.ExpandCollapseState System.Windows.Automation.Provider.IExpandCollapseProvider.ExpandCollapseState
            {
                get 
                {
                    // The state reports only open or closed; it is never partly expanded.
                    if (false == this.PopupTool.IsOpen)
                        return System.Windows.Automation.ExpandCollapseState.Collapsed;

                    return System.Windows.Automation.ExpandCollapseState.Expanded; 
                }
            }

            #endregion

            #region PopupToolSegmentButtonUiaProviderStub //Nested class

            internal class PopupToolSegmentButtonUiaProviderStub : Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStubWithParent, System.Windows.Automation.Provider.IInvokeProvider
            {
                internal PopupToolSegmentButtonUiaProviderStub(PopupToolBase tool, Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub parent)
                    : base(tool, parent) { }

                #region Base class override

                #region CreateAutomationId

                protected override string CreateAutomationId()
                {                    
                    return "Segment Button";
                }

                #endregion //CreateAutomationId

                #region GetBoundingRectangle

                public override System.Drawing.Rectangle GetBoundingRectangle()
                {
                    ToolBase tool = this.Tool;

                    if (null != tool)
                    {
                        UIElement ownerElement = tool.UIElement;

                        if (null != ownerElement)
                        {
                            UIElement segmentElement = ownerElement.GetDescendant(typeof(ButtonToolUIElement));

                            if (null != segmentElement)
                               return segmentElement.Control.RectangleToScreen(segmentElement.Rect);
                        }                        
                    }

                    return System.Drawing.Rectangle.Empty;
                }

                #endregion GetBoundingRectangle

                #region GetControlType

                public override System.Windows.Automation.ControlType GetControlType()
                {
                    return System.Windows.Automation.ControlType.Button;
                }

				#endregion //GetControlType

				#region GetDefaultName

				protected internal override string GetDefaultName()
				{
					var name = this.Tool.CaptionResolved;

					if (string.IsNullOrEmpty(name))
						name = this.Tool.ToolTipTextResolved;

					return name;
				}

				#endregion //GetDefaultName

				#region GetFragmentRoot

				public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
                {                    
                    System.Windows.Automation.Provider.IRawElementProviderFragment parent = this.GetParent();

                    if (null == parent)                        
                        return null;                    

                    return parent.FragmentRoot;
                }

                #endregion //GetFragmentRoot

                #region GetIsEnabled

                protected override bool GetIsEnabled()
                {
                    return this.Tool.EnabledResolved;
                }

                #endregion //GetIsEnabled

                #region GetIsKeyboardFocusable

                protected override bool GetIsKeyboardFocusable()
                {
                    return true;
                }

                #endregion //GetIsKeyboardFocusable

                #region GetMarshallingControl

                protected override System.Windows.Forms.Control GetMarshallingControl()
                {
                    return Infragistics.Win.UIAutomation.Utilities.GetMarshallingControl(this.GetParent());
                }

                #endregion //GetMarshallingControl

                #endregion //Base class override

                #region Properties

                #region Tool

                private PopupToolBase Tool
	            {
		            get { return this.Context as PopupToolBase; }
	            }

	            #endregion //Tool

	            #endregion //Properties

                #region IInvokeProvider Members

                void System.Windows.Automation.Provider.IInvokeProvider.Invoke()
                {
                    this.Tool.OnToolClick();
                }

                #endregion
            }

            #endregion //PopupToolSegmentButtonUiaProviderStub //Nested class

            #region PopupToolDropDownButtonUiaProviderStub //Nested class

            internal class PopupToolDropDownButtonUiaProviderStub : Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStubWithParent
            {
                internal PopupToolDropDownButtonUiaProviderStub(PopupToolBase tool, Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub parent)
                    : base(tool, parent) { }

                #region Base class override

                #region CreateAutomationId

                protected override string CreateAutomationId()
                {
                    return "DropDown Arrow";
                }

                #endregion //CreateAutomationId

                #region GetBoundingRectangle

                public override System.Drawing.Rectangle GetBoundingRectangle()
                {
                    ToolBase tool = this.Tool;

                    if (null != tool)
                    {
                        UIElement ownerElement = tool.UIElement;

                        if (null != ownerElement)
                        {
                            UIElement dropDownElement = ownerElement.GetDescendant(typeof(PopupToolDropDownButtonUIElement));

                            if (null != dropDownElement)
                                return dropDownElement.Control.RectangleToScreen(dropDownElement.Rect);
                        }
                    }

                    return System.Drawing.Rectangle.Empty;
                }

                #endregion GetBoundingRectangle

                #region GetControlType

                public override System.Windows.Automation.ControlType GetControlType()
                {
                    return System.Windows.Automation.ControlType.MenuItem;
                }

				#endregion //GetControlType

				#region GetDefaultName

				protected internal override string GetDefaultName()
				{
					var name = this.Tool.CaptionResolved;

					if (string.IsNullOrEmpty(name) )
						name =  this.Tool.ToolTipTextResolved;

					return name;
				}

				#endregion //GetDefaultName

				#region GetFragmentRoot

				public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
                {
                    System.Windows.Automation.Provider.IRawElementProviderFragment parent = this.GetParent();

                    if (null == parent)
                        return null;

                    return parent.FragmentRoot;
                }

                #endregion //GetFragmentRoot

                #region GetIsEnabled

                protected override bool GetIsEnabled()
                {
                    return this.Tool.EnabledResolved;
                }

                #endregion //GetIsEnabled

                #region GetIsKeyboardFocusable

                protected override bool GetIsKeyboardFocusable()
                {
                    return true;
                }

                #endregion //GetIsKeyboardFocusable

                #region GetMarshallingControl

                protected override System.Windows.Forms.Control GetMarshallingControl()
                {
                    return Infragistics.Win.UIAutomation.Utilities.GetMarshallingControl(this.GetParent());
                }

                #endregion //GetMarshallingControl

				#region GetPatternProvider

				public override object GetPatternProvider(Infragistics.Win.UIAutomation.AutomationPatternIds patternId)
				{
					// Clients may use the dropdown button to collapse and expand the popup,
					// so return our parent when asked for an ExpandCollapsePattern.
					if ( patternId == Infragistics.Win.UIAutomation.AutomationPatternIds.ExpandCollapsePattern )
						return this.GetParentStub();

					return base.GetPatternProvider(patternId);
				}

				#endregion //GetPatternProvider

                #endregion //Base class override

                #region Properties

                #region Tool

                private PopupToolBase Tool
                {
                    get { return this.Context as PopupToolBase; }
                }

                #endregion //Tool

                #endregion //Properties
            }

            #endregion //PopupToolDropDownButtonUiaProviderStub //Nested class
        }

        #endregion //PopupToolBaseUiaProviderStub

        /// <summary>
        /// Creates the UI Automation stub for the tool.
        /// </summary>
        protected override ToolBase.ToolBaseUiaProviderStub CreateUIAutomationStub()
        {
            return new PopupToolBaseUiaProviderStub(this);
        }
    }
}
