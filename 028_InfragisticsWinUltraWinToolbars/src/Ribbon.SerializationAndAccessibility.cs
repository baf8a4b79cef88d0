/*
 * Keeps the ribbon's persisted state, change notifications, key tips and accessibility in step
 * with the sub-objects it owns, such as tabs, settings, menus and appearances. GetObjectData
 * writes only values that differ from their defaults, then the base tag, then whatever a derived
 * class adds. After deserialization each non-null sub-object is subscribed to
 * SubObjectPropChangeHandler, OnDispose unsubscribes and disposes them, and OnSubObjectPropChanged
 * maps the sender of each change to a ribbon property id before notifying. Key tip providers are
 * collected from tabs, menus, toolbars and tools in a fixed order. Accessibility objects for
 * caption, tab and group areas are created once through the toolbars manager and then cached.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using System.ComponentModel;
using System.Drawing.Imaging;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinStatusBar;
using System.Drawing.Drawing2D;
using static Infragistics.Shared.Resources;
using Infragistics.Win.UIAutomation;
using SR = Infragistics.Shared.SR;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represents a Ribbon UI
    /// </summary>
	public partial class Ribbon 
		: SubObjectBase
		, ISerializable
		, IDeserializationCallback
		, IKeyTipContainer
        , INotificationBadgeSettingsOwner
        , IProvideUIAutomation
    {
        #region Private Methods

        /// <summary>
        /// Verifies the auto collapse related properties.
        /// </summary>
        private void VerifyAutoCollapseState()
        {
            // Only do this after we have finished loading.
            // 
            if (!this.Initializing && this.ToolbarsManager.DockWithinContainer != null)
                this.OnDockWithinContainerResized(this.ToolbarsManager.DockWithinContainer.Size);
        }

        #endregion //Private Methods		
        
        #region VerifyFormCaption Method

        /// <summary>
        /// Re-measures the caption only when the text last shown for the dock container differs
        /// from what DockWithinContainerCaption now resolves to. A height change forces a full dock
        /// area refresh, and any other text change only repaints the caption element.
        /// </summary>
        private void VerifyFormCaption()
        {
            // The text last seen for the dock container, compared below with the newly resolved
            // caption.
            string oldText = this.lastDockWithinContainerText;

            // Caption area height could change based on the caption text.
            // 
            int oldCaptionAreaHeight = this.Metrics.CaptionAreaHeight;

            // Compare with the DockWithinContainerCaption property instead because
            // it resolves the text to an empty string when resolving the text inside
            // it.
            // 
            if ( oldText != this.DockWithinContainerCaption )
            {
                // Metrics are dirtied after the old height was read at the top, so the
                // CaptionAreaHeight read next can reflect the new caption and be compared with the
                // value taken before the change.
                this.Metrics.Dirty( Ribbon.RibbonMetricsFlags.RibbonCaptionChanged );

                // For example, a caption that gains a line and grows from 30 to 46 pixels takes
                // the refresh branch, while a change that keeps the height at 30 only dirties the
                // caption element.
                if ( oldCaptionAreaHeight != this.Metrics.CaptionAreaHeight )
                {
                    // If the caption area height changes, that requires recalculation of all
                    // the rects of the ribbon.
                    // 
                    this.RefreshDockAreaSize( );
                }
                else
                {
                    // The height is unchanged, so the layout rects stay valid and only the caption
                    // element needs to be redrawn.
                    this.DirtyRibbonCaptionElement( );
                }
            }
        }

        #endregion // VerifyFormCaption Method

        #region ISerializable Implementation

        #region GetObjectData

        /// <summary>
        /// Adds serialized information.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context</param>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

		/// <summary>
		/// For use by ISerializable supported classes.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Each entry below is written only when it differs from its default. Some use a
			// ShouldSerialize method and others compare the field directly with its default value
			// or with null.
			if ( this.ShouldSerializeAccessibleDescription( ) )
				Utils.SerializeProperty( info, "AccessibleDescription", this.accessibleDescription );

            if (this.appearances != null && this.appearances.ShouldSerialize())
                Utils.SerializeProperty(info, "Appearances", this.appearances);

            // A threshold of -1 is the unset value and is left out of the stream, so only explicit
            // thresholds are written.
            if (this.autoCollapseThresholdHorizontal != -1)
                Utils.SerializeProperty(info, "AutoCollapseThresholdHorizontal", this.autoCollapseThresholdHorizontal);

            if (this.autoCollapseThresholdVertical != -1)
                Utils.SerializeProperty(info, "AutoCollapseThresholdVertical", this.autoCollapseThresholdVertical);

            // Both caption strings are written whenever their fields are non-null, an empty string
            // included.
            if (this.caption != null)
                Utils.SerializeProperty(info, "Caption", this.caption);

            if (this.captionInactive != null)
                Utils.SerializeProperty(info, "CaptionInactive", this.captionInactive);
                        
            if ( this.ShouldSerializeContextualTabGroups( ) )
				Utils.SerializeProperty( info, "ContextualTabGroups", this.contextualTabGroups );

			if ( this.ShouldSerializeApplicationMenu( ) )
				Utils.SerializeProperty( info, "ApplicationMenu", this.applicationMenu );

			if ( this.ShouldSerializeApplicationMenu2010( ) )
				Utils.SerializeProperty( info, "ApplicationMenu2010", this.applicationMenu2010 );

			// Written whenever an image is held. OnDispose disposes this image and sets the field
			// to null, so a disposed ribbon skips it.
			if ( this.applicationMenuButtonImage != null )
				Utils.SerializeProperty( info, "ApplicationMenuButtonImage", this.applicationMenuButtonImage );

            // Default is the unset border style, so only an explicit style is stored.
            if (this.groupBorderStyle != UIElementBorderStyle.Default)
                Utils.SerializeProperty(info, "GroupBorderStyle", this.groupBorderStyle);

            if (this.ShouldSerializeGroupSettings())
                Utils.SerializeProperty(info, "GroupSettings", this.groupSettings);

            if (this.ShouldSerializeQuickAccessToolbar())
                Utils.SerializeProperty(info, "QuickAccessToolbar", this.quickAccessToolbar);

            if (this.reservedKeyTipToolTipText != null)
                Utils.SerializeProperty(info, "ReservedKeyTipToolTipText", this.reservedKeyTipToolTipText);

            if (this.reservedKeyTipToolTipTitle != null)
                Utils.SerializeProperty(info, "ReservedKeyTipToolTipTitle", this.reservedKeyTipToolTipTitle);

            // Written only when false, so true is treated as the default for
            // ReserveMenuBarKeyTips.
            if (!this.reserveMenuBarKeyTips)
                Utils.SerializeProperty(info, "ReserveMenuBarKeyTips", this.reserveMenuBarKeyTips);

            // The selected tab is written whenever one is set, regardless of whether the Tabs
            // collection itself is written.
            if (this.selectedTab != null)
                Utils.SerializeProperty(info, "SelectedTab", this.selectedTab);

            if (this.ShouldSerializeTabItemToolbar())
                Utils.SerializeProperty(info, "TabItemToolbar", this.tabItemToolbar);

            if (this.ShouldSerializeTabs())
                Utils.SerializeProperty(info, "Tabs", this.tabs);

            if (this.ShouldSerializeTabSettings())
                Utils.SerializeProperty(info, "TabSettings", this.tabSettings);

            // The reverse of the key tip flag above: Visible is written only when true, so false
            // is its default here.
            if (this.visible)
                Utils.SerializeProperty(info, "Visible", this.visible);

            if (this.ShouldSerializeFileMenuStyle())
                Utils.SerializeProperty(info, "FileMenuStyle", this.fileMenuStyle);

            if (this.ShouldSerializeFileMenuButtonCaption())
                Utils.SerializeProperty(info, "FileMenuButtonCaption", this.fileMenuButtonCaption);

            if (this.ShouldSerializeFileMenuButtonCaptionVisible())
                Utils.SerializeProperty(info, "FileMenuButtonCaptionVisible", this.fileMenuButtonCaptionVisible);
            
            // These keys need SerializeObjectProperty because the value written depends on the
            // format in use.
            if (this.HasNonAutogenerateMergeTabKeys)
            {
                // Under the binary format the collection object is stored as it is. Otherwise it
                // is stored as an array produced by ToArray.
                Utils.SerializeObjectProperty( info, "NonAutogenerateMergeTabKeys",
                    UltraToolbarsManager.UsingBinaryFormat
                    ? (object)this.nonAutogenerateMergeTabKeys 
                    : (object)this.nonAutogenerateMergeTabKeys.ToArray( ) );
            }

			// DefaultableBoolean.Default means unset, so only an explicit True or False is
			// written.
			if ( this.allowAutoHide != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "AllowAutoHide", this.allowAutoHide );

			if ( this.ShouldSerializeDisplayMode( ) )
				Utils.SerializeProperty( info, "DisplayMode", this.displayMode );

			if ( this.ShouldSerializeTabItemAreaDisplayStyle( ) )
				Utils.SerializeProperty( info, "TabItemAreaDisplayStyle", this.tabItemAreaDisplayStyle );

            if ( this.ShouldSerializeNotificationBadgeSettings( ) )
                Utils.SerializeProperty( info, "NotificationBadgeSettings", this.notificationBadgeSettings );

            // The three caption button appearance entries are read through their public
            // properties, not fields. CaptionButtonsAppearances resolves through
            // GetCaptionButtonsAppearances.
            if ( this.ShouldSerializeCaptionButtonsAppearances( ) )
                Utils.SerializeProperty( info, "CaptionButtonsAppearances", this.CaptionButtonsAppearances );
            if ( this.ShouldSerializeDefaultCaptionButtonsAppearances( ) )
                Utils.SerializeProperty( info, "DefaultCaptionButtonsAppearances", this.DefaultCaptionButtonsAppearances );
            if ( this.ShouldSerializeMaximizedMdiChildFormCaptionButtonsAppearances( ) )
                Utils.SerializeProperty( info, "MaximizedMdiChildFormCaptionButtonsAppearances", this.MaximizedMdiChildFormCaptionButtonsAppearances );

            // Also read through the public property, and written only when its ShouldSerialize
            // check passes.
            if ( this.ShouldSerializeMultiMonitorDropDownBehavior( ) )
                Utils.SerializeProperty( info, "MultiMonitorDropDownBehavior", this.MultiMonitorDropDownBehavior );

			// The base tag is written after every ribbon property. The virtual overload runs last,
			// so a derived class appends its own entries after all of these.
			base.SerializeTag( info );
			
			// Allowing for derived classes overrides
			//
			this.GetObjectData(info, context);
		}

        #endregion //GetObjectData

		#region OnDeserialization

		/// <summary>
		/// Called after the object has been deserialized.
		/// </summary>
		/// <param name="sender">The object that initiated the callback.</param>
		protected virtual void OnDeserialization(object sender)
		{
		}

		/// <summary>
		/// After loading, each non-null sub-object is subscribed to SubObjectPropChangeHandler, so
		/// its later changes reach this ribbon and are routed by OnSubObjectPropChanged.
		/// Sub-objects that were not serialized stay null and are skipped.
		/// </summary>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// Contextual tab groups come first. Only their subscription is restored here, and
			// nothing else about them is set up.
			if ( null != this.contextualTabGroups )
				this.contextualTabGroups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			
			if ( null != this.applicationMenu )
				this.applicationMenu.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.applicationMenu2010 )
				this.applicationMenu2010.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.quickAccessToolbar )
				this.quickAccessToolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.groupSettings )
				this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.tabs )
				this.tabs.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.tabSettings )
				this.tabSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			
            // The appearances collection needs more than a subscription after load.
            if (null != this.appearances)
            {
                this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                // The collection is initialized again with the ribbon's appearance property ids,
                // which the load step alone does not provide.
                this.appearances.Initialize(null, Ribbon.AppearanceManagerPropIds);
            }

            if (null != this.tabItemToolbar)
                this.tabItemToolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // The holder may be absent entirely if caption button appearances were never created
            // or loaded.
            if ( null != this.captionButtonsAppearancesHolder )
            {
                // The holder has three slots, any of which may be null. Only the slots that are
                // filled get a subscription.
                for ( int i = 0; i < 3; i++ )
                {
                    // A null slot is skipped, so a partly filled holder subscribes only what it
                    // has.
                    if ( null != this.captionButtonsAppearancesHolder[i] )
                        this.captionButtonsAppearancesHolder[i].SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
            }

			// Allowing for derived classes overrides
			//
			this.OnDeserialization(sender);
		}

        #endregion // OnDeserialization
		
		#endregion //ISerializable Implementation

        #region OnDispose

        /// <summary>
        /// OnDispose
        /// </summary>
        protected override void OnDispose()
        {
            // Each sub-object that carries a subscription is first unsubscribed from
            // SubObjectPropChangeHandler and then disposed. That way the disposed child no longer
            // holds a delegate pointing back at this ribbon.
            if ( null != this.appearances )
            {
                this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                this.appearances.Dispose();
            }

            // Tab settings and group settings are guarded by their Has properties rather than by a
            // direct null test on the field.
            if ( this.HasTabSettings )
            {
                this.tabSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.tabSettings.Dispose( );
            }

            if ( this.HasGroupSettings )
            {
                this.groupSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.groupSettings.Dispose( );
            }

            if ( null != this.tabs )
            {
                this.tabs.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.tabs.Dispose();
            }

            if ( null != this.contextualTabGroups )
            {
                this.contextualTabGroups.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.contextualTabGroups.Dispose();
            }

			if ( null != this.applicationMenu )
			{
				this.applicationMenu.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.applicationMenu.Dispose( );
			}

			if (this.quickAccessToolbar != null)
			{
				this.quickAccessToolbar.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.quickAccessToolbar.Dispose();	
			}

			// Metrics and the two menu agents carry no subscription from this class, so they are
			// only disposed.
			if ( null != this.metrics )
				this.metrics.Dispose( );

			if ( null != this.applicationMenu2010 )
			{
				this.applicationMenu2010.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.applicationMenu2010.Dispose( );
			}

			if ( null != this.ribbonDisplayOptionsMenuAgent )
				this.ribbonDisplayOptionsMenuAgent.Dispose( );

			if ( null != this.autoHideMenuAgent )
				this.autoHideMenuAgent.Dispose( );

			// The image is disposed and then set to null, so GetObjectData and any later access
			// see no image, not a disposed one.
			if ( null != this.applicationMenuButtonImage )
			{
				this.applicationMenuButtonImage.Dispose( );
				this.applicationMenuButtonImage = null;
			}

            if (this.tabItemToolbar != null)
            {
                this.tabItemToolbar.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.tabItemToolbar.Dispose();
            }

            // The manager reference is dropped here. Code running after this point in OnDispose
            // must not rely on this.toolbarsManager.
            this.toolbarsManager = null;

			// Detaches the tab manager's event handlers and disposes it. It sets the field to
			// null, so this call also works if the tab manager was already released.
			this.DisposeTabManager( );

            if ( null != this.notificationBadgeSettings )
            {
                this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.notificationBadgeSettings.Dispose( );
            }

			// The dictionary is emptied and its reference dropped, so no entries stay reachable
			// from a disposed ribbon.
			if (this.suppressGlowDictionary != null)
			{
				this.suppressGlowDictionary.Clear();
				this.suppressGlowDictionary = null;
			}

            // Caption button appearances are released through their own helper, not inline like
            // the other sub-objects.
            this.DisposeCaptionButtonsAppearances( );

            // The base disposal runs only after every owned sub-object has been released.
            base.OnDispose();
        }

        #endregion //OnDispose

        #region OnSubObjectPropChanged

        /// <summary>
        /// OnSubObjectsPropChanged
        /// </summary>
        /// <param name="propChange"></param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Changes that arrive after disposal are ignored. Many of the fields used below have
            // been disposed or set to null by then.
            if (this.Disposed)
                return;

			// ProcessPropChange receives the change exactly as it arrived, before the appearances
			// branch below may replace it with its Trigger.
			this.ProcessPropChange( propChange );

            PropertyIds enumVal;

            // The sender is matched by reference against each owned sub-object to pick the ribbon
            // property id for the notification. A sender that matches none is reported as -1.
            if (propChange.Source == this.tabs)
                enumVal = PropertyIds.Tabs;
            else if (propChange.Source == this.applicationMenu)
            {
				// When the Ribbon is autohidden and when the developer sets the ApplictionMenu's Visible
				// property to false, the height of the ribbon should be adjusted to make space for the
				// menu drop down. The menu drop down dimensions are of that of caption area and tool area
				// by default unless the user has set it to be a specific size in the Ribbon Group settings. 
				// So we need to update the form region in this case.
				// 
                if ( null != this.toolbarsManager && this.toolbarsManager.Initialized 
					&& this.toolbarsManager.DockWithinContainer != null
					&& this.toolbarsManager.DockWithinContainer.IsHandleCreated
                    && PropertyIds.Visible == (PropertyIds)propChange.PropId )
                {
                    // The form region is rebuilt only when the application menu's Visible changes,
                    // the manager has finished initializing and the container's window handle
                    // exists. Before that there is no region to update.
                    this.toolbarsManager.UpdateFormRegion( );
                }

                // Whether or not the region was updated, the change is still reported under
                // ApplicationMenu.
                enumVal = PropertyIds.ApplicationMenu;
            }
			else if (propChange.Source == this.applicationMenu2010)
				enumVal = PropertyIds.ApplicationMenu2010;
            else if (propChange.Source == this.quickAccessToolbar)
                enumVal = PropertyIds.QuickAccessToolbar;
            else if (propChange.Source == this.tabSettings)
                enumVal = PropertyIds.TabSettings;
            else if (propChange.Source == this.groupSettings)
                enumVal = PropertyIds.GroupSettings;
            else if (propChange.Source == this.contextualTabGroups)
                enumVal = PropertyIds.ContextualTabGroups;
                        else if (propChange.Source == this.tabItemToolbar)
                enumVal = PropertyIds.TabItemToolbar;
            else if ( propChange.Source == this.appearances )
            {
                // We want to use the Ribbon.Appearances instead of the JustAppearanceToolbar.Appearances. This 
                // way the ToolbarsManager group customization dialog and the ribbon will really use the same 
                // set of appearances.
                //
                enumVal = (PropertyIds)propChange.PropId;
                // For appearances, the appearance collection's own property id becomes the
                // ribbon's id, and the wrapper notification is replaced by its Trigger. Listeners
                // therefore see the underlying appearance change as if it were a direct ribbon
                // property change.
                propChange = propChange.Trigger;
            }
			else if ( this.notificationBadgeSettings == propChange.Source )
				enumVal = PropertyIds.NotificationBadgeSettings;
            else if ( null != this.captionButtonsAppearancesHolder && propChange.Source == this.DefaultCaptionButtonsAppearances )
                enumVal = PropertyIds.DefaultCaptionButtonsAppearances;
            else if ( null != this.captionButtonsAppearancesHolder && propChange.Source == this.CaptionButtonsAppearances )
                enumVal = PropertyIds.CaptionButtonsAppearances;
            else if ( null != this.captionButtonsAppearancesHolder && propChange.Source == this.MaximizedMdiChildFormCaptionButtonsAppearances )
                enumVal = PropertyIds.MaximizedMdiChildFormCaptionButtonsAppearances;
            else
                enumVal = (PropertyIds)(-1);

            // Raised for every sender, including unmatched ones, which carry the -1 id.
            this.NotifyPropChange(enumVal, propChange);
        }

        #endregion //OnSubObjectPropChanged

		#region ToString

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Always an empty string rather than the type name.
			return String.Empty;
		}

		#endregion // ToString

        #region IKeyTipContainer Implementation

        /// <summary>
        /// The ribbon always supplies its own key tips and never reuses its parent's.
        /// </summary>
        bool IKeyTipContainer.ReuseParentKeyTips
        {
            get { return false; }
        }

        /// <summary>
        /// Providers are added in this order: tab level, the file menu, the manager's visible
        /// toolbars, quick access toolbar tools and its overflow tool, then tab item toolbar tools.
        /// The array is rebuilt on every call.
        /// </summary>
        IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
        {
            List<IKeyTipProvider> list = new List<IKeyTipProvider>();

            // With tab items at the top, each visible tab is one provider. Otherwise the selected
            // tab's own providers are merged in directly, and the other tabs contribute nothing.
            if (this.TabItemAreaDisplayStyleResolved == TabItemAreaDisplayStyle.Top)
            {
                if (this.tabs != null)
                {
                    // Tabs whose resolved visibility is false are skipped, so they get no key tip.
                    foreach (RibbonTab tab in this.tabs)
                    {
                        if (tab.VisibleResolved)
                            list.Add(tab);
                    }
                }
            }
            else
            {
                // With no selected tab this branch adds nothing.
                if (this.selectedTab != null)
                    list.AddRange(((IKeyTipContainer)this.selectedTab).GetKeyTipProviders());
            }

            // Use the ResolvedFileMenu so that we use the auto one if the user
            // has clicked a menu bar button to navigate to the ribbon.
            // 
            ApplicationMenuBase fileMenu = this.GetResolvedFileMenu();
            // The resolved menu may be null, in which case no file menu key tip is offered.
            if ( null != fileMenu )
                list.Add( fileMenu );

            // Every visible toolbar of the manager is added. This dereferences ToolbarsManager
            // without a null check, so the ribbon must still be attached to a manager.
            foreach (UltraToolbar toolbar in this.ToolbarsManager.Toolbars)
            {
                if (toolbar.VisibleResolved)
                    list.Add(toolbar);
            }

            // The field is tested for null before the property is used, so a quick access toolbar
            // that was never created is not created here.
            if (this.quickAccessToolbar != null && this.QuickAccessToolbar.VisibleResolved )
            {
                // Tools are added in collection order, and only those for which IsVisible(false)
                // returns true.
                for (int i = 0; i < this.QuickAccessToolbar.Tools.Count; i++)
                {
                    ToolBase tool = this.quickAccessToolbar.Tools[i];

                    // Enabled check was needed because disabled button cannot be clicked and therefore
                    // can't be navigated to via keytips.
                    // 
                    if ( tool.IsVisible( false ) )
                        list.Add( tool );
                }

                // Add the tool that opens the drop down menu listing the overflow tools.
                // 
                if ( this.quickAccessToolbar.ToolsHaveBeenBumped )
                    list.Add( this.quickAccessToolbar.QuickCustomizeTool );
            }

            // Tab item toolbar tools are included only while that toolbar is visible.
            if (this.IsTabItemToolbarVisible)
            {
                // Each tool adds whatever its own GetKeyTipProviders returns, which can be more
                // than one provider per tool.
                foreach (ToolBase tool in this.TabItemToolbar.Tools)
                    list.AddRange(tool.GetKeyTipProviders());
            }

            // The caller gets an array copy, so later changes to the ribbon do not alter a list
            // already handed out.
            return list.ToArray();
        }

        /// <summary>
        /// Marks the ribbon element's children dirty so they are redrawn after key tip mode ends.
        /// Nothing happens if the ribbon has no element.
        /// </summary>
        void IKeyTipContainer.Deactivate()
        {
            UIElement element = this.UIElement;
            if (element != null)
                element.DirtyChildElements(true);
        }

        #endregion // IKeyTipContainer Implementation        
    
        #region INotificationBadgeSettingsOwner Members

        /// <summary>
        /// Exposes the ribbon's badge settings through the public property.
        /// </summary>
        NotificationBadgeSettings INotificationBadgeSettingsOwner.NotificationBadgeSettings
        {
            get { return this.NotificationBadgeSettings; }
        }

        /// <summary>
        /// Settings count as present only when they would be serialized, that is, when they differ
        /// from their defaults.
        /// </summary>
        bool INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
        {
            get { return this.ShouldSerializeNotificationBadgeSettings( ); }
        }

        /// <summary>
        /// Puts the toolbars manager above the ribbon in the badge settings owner chain.
        /// </summary>
        INotificationBadgeSettingsOwner INotificationBadgeSettingsOwner.Parent
        {
            get { return this.ToolbarsManager; }
        }

        #endregion // INotificationBadgeSettingsOwner Members

        #region Accessibility Object

        #region RibbonCaptionAreaAccessibilityObject

        /// <summary>
        /// Gets the accessibility object that represents the caption area of the ribbon.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public AccessibleObject RibbonCaptionAreaAccessibilityObject 
		{
			// Created on first access from the manager with a context array of the area kind and
			// this ribbon, then cached. Later reads return the same instance.
			get
			{
                // ToolbarsManager must be set on first access. Once cached, the object is returned
                // without touching the manager.
                if ( null == this.ribbonCaptionAreaAccessibilityObject )
                    this.ribbonCaptionAreaAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance( new object[ ] { RibbonAccessibleObjectContext.CaptionArea, this } );

                return this.ribbonCaptionAreaAccessibilityObject;
			}
		}

        #endregion // RibbonCaptionAreaAccessibilityObject

        #region RibbonCaptionMinimizeButtonAccessibilityObject

        /// <summary>
        /// Gets the accessibility object that represents the caption area's minimize button.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public AccessibleObject RibbonCaptionMinimizeButtonAccessibilityObject 
		{
			// The third element of the context array tells the caption button object which window
			// command button it represents.
			get
			{
                // Created once and then reused for the life of the ribbon.
                if ( null == this.ribbonCaptionMinimizeButtonAccessibilityObject )
                    this.ribbonCaptionMinimizeButtonAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance( new object[ ] { RibbonAccessibleObjectContext.CaptionButton, this, NativeWindowMethods.SC_MINIMIZE } );

                return this.ribbonCaptionMinimizeButtonAccessibilityObject;
			}
		}

        #endregion // RibbonCaptionMinimizeButtonAccessibilityObject

        #region RibbonCaptionMaximizeButtonAccessibilityObject

        /// <summary>
        /// Gets the accessibility object that represents the caption area's maximize button.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public AccessibleObject RibbonCaptionMaximizeButtonAccessibilityObject 
		{
			// Same pattern as the minimize button object, with the maximize command as the third
			// element.
			get
			{
                // Created once and then reused.
                if ( null == this.ribbonCaptionMaximizeButtonAccessibilityObject )
                    this.ribbonCaptionMaximizeButtonAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance( new object[ ] { RibbonAccessibleObjectContext.CaptionButton, this, NativeWindowMethods.SC_MAXIMIZE } );

                return this.ribbonCaptionMaximizeButtonAccessibilityObject;
			}
		}
		
        #endregion // RibbonCaptionMaximizeButtonAccessibilityObject

        #region RibbonCaptionCloseButtonAccessibilityObject

        /// <summary>
        /// Gets the accessibility object that represents the caption area's close button.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public AccessibleObject RibbonCaptionCloseButtonAccessibilityObject 
		{
			// Same pattern again, with the close command identifying the button.
			get
			{
                // Created once and then reused.
                if ( null == this.ribbonCaptionCloseButtonAccessibilityObject )
                    this.ribbonCaptionCloseButtonAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance( new object[ ] { RibbonAccessibleObjectContext.CaptionButton, this, NativeWindowMethods.SC_CLOSE } );

                return this.ribbonCaptionCloseButtonAccessibilityObject;
			}
		}

        #endregion // RibbonCaptionCloseButtonAccessibilityObject

        #region RibbonTabItemAreaAccessibilityObject

        /// <summary>
        /// Gets the accessibility object that represents the tab item area of the ribbon.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public AccessibleObject RibbonTabItemAreaAccessibilityObject 
		{
			// Only the area kind and the ribbon are passed here, with no third element.
			get
			{
                // Created once and then reused.
                if ( null == this.ribbonTabItemAreaAccessibilityObject )
                    this.ribbonTabItemAreaAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance( new object[ ] { RibbonAccessibleObjectContext.TabItemArea, this } );

                return this.ribbonTabItemAreaAccessibilityObject;
			}
		}

        #endregion // RibbonTabItemAreaAccessibilityObject

        #region RibbonGroupAreaAccessibilityObject

        /// <summary>
        /// Gets the accessibility object that represents the group area of the ribbon.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public AccessibleObject RibbonGroupAreaAccessibilityObject 
		{
			// The group area object uses the same two-element context as the tab item area.
			get
			{
                // Created once and then reused.
                if ( null == this.ribbonGroupAreaAccessibilityObject )
                    this.ribbonGroupAreaAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance( new object[ ] { RibbonAccessibleObjectContext.GroupArea, this } );

                return this.ribbonGroupAreaAccessibilityObject;
			}
		}

        #endregion // RibbonGroupAreaAccessibilityObject

        #region RibbonTabPagerButtonLeftAccessibilityObject

        /// <summary>
        /// Gets the accessibility object that represents the left pager button of the tab item area of the ribbon.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public AccessibleObject RibbonTabPagerButtonLeftAccessibilityObject 
		{
			// The scroll direction in the third element tells the left and right pager objects
			// apart within the same area.
			get
			{
                // Created once and then reused.
                if ( null == this.ribbonTabPagerButtonLeftAccessibilityObject )
                    this.ribbonTabPagerButtonLeftAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance( new object[ ] { RibbonAccessibleObjectContext.TabItemAreaPagerButton, this, ScrollButton.Left } );

                return this.ribbonTabPagerButtonLeftAccessibilityObject;
			}
		}

        #endregion // RibbonTabPagerButtonLeftAccessibilityObject

        #region RibbonTabPagerButtonRightAccessibilityObject

        /// <summary>
        /// Gets the accessibility object that represents the right pager button of the tab item area of the ribbon.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public AccessibleObject RibbonTabPagerButtonRightAccessibilityObject 
		{
			// Same tab item area pager context as the left button, with ScrollButton.Right.
			get
			{
                // Created once and then reused.
                if ( null == this.ribbonTabPagerButtonRightAccessibilityObject )
                    this.ribbonTabPagerButtonRightAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance( new object[ ] { RibbonAccessibleObjectContext.TabItemAreaPagerButton, this, ScrollButton.Right } );

                return this.ribbonTabPagerButtonRightAccessibilityObject;
			}
		}

        #endregion // RibbonTabPagerButtonRightAccessibilityObject

        #region RibbonGroupAreaPagerButtonLeftAccessibilityObject

        /// <summary>
        /// Gets the accessibility object that represents the left pager button of the group area of the ribbon.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public AccessibleObject RibbonGroupAreaPagerButtonLeftAccessibilityObject 
		{
			// The group area pager objects use GroupAreaPagerButton with a scroll direction.
			get
			{
                // Created once and then reused.
                if ( null == this.ribbonGroupAreaPagerButtonLeftAccessibilityObject )
                    this.ribbonGroupAreaPagerButtonLeftAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance( new object[ ] { RibbonAccessibleObjectContext.GroupAreaPagerButton, this, ScrollButton.Left } );

                return this.ribbonGroupAreaPagerButtonLeftAccessibilityObject;
			}
		}

        #endregion // RibbonGroupAreaPagerButtonLeftAccessibilityObject

        #region RibbonGroupAreaPagerButtonRightAccessibilityObject

        /// <summary>
        /// Gets the accessibility object that represents the right pager button of the group area of the ribbon.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public AccessibleObject RibbonGroupAreaPagerButtonRightAccessibilityObject 
		{
			// Same as the left group pager, with ScrollButton.Right.
			get
			{
                // Created once and then reused.
                if ( null == this.ribbonGroupAreaPagerButtonRightAccessibilityObject )
                    this.ribbonGroupAreaPagerButtonRightAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance( new object[ ] { RibbonAccessibleObjectContext.GroupAreaPagerButton, this, ScrollButton.Right } );

                return this.ribbonGroupAreaPagerButtonRightAccessibilityObject;
			}
		}

        #endregion // RibbonGroupAreaPagerButtonRightAccessibilityObject

        #region Navigate

        /// <summary>
        /// Navigates to the accessibility object based on the specified <see cref="RibbonAccessibleChildItem"/> value
        /// and <see cref="AccessibleNavigation"/>.
        /// </summary>
        /// <param name="ribbonAccessibleChildItem"></param>
        /// <param name="navdir"></param>
        /// <returns></returns>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        internal AccessibleObject Navigate(RibbonAccessibleChildItem ribbonAccessibleChildItem, AccessibleNavigation navdir)
        {
            // The child item value serves directly as an index into the ribbon accessibility
            // object's children. Next and Previous move by one, and every other direction returns
            // null.
            int ribbonAccessibleChildItemAsInt = (int)ribbonAccessibleChildItem;

            // Each AccessibleNavigation value is handled here, so only Next and Previous reach the
            // range check below.
            switch (navdir)
            {
                // The logical sibling of the object, in this case a child element.    
                case AccessibleNavigation.Next:
                    // For example, item 2 with Next becomes index 3.
                    ++ribbonAccessibleChildItemAsInt;
                    break;

                // The previous logical sibling of the object, in this case a child element.                    
                case AccessibleNavigation.Previous:
                    // For example, item 0 with Previous becomes -1, which the range check then
                    // rejects.
                    --ribbonAccessibleChildItemAsInt;
                    break;

                // Spatial directions have no meaning among the ribbon's children.
                case AccessibleNavigation.Up:
                case AccessibleNavigation.Down:
                case AccessibleNavigation.Left:
                case AccessibleNavigation.Right:

	                // The ribbon doesn't play nice in a two dimensional grid.
                    return null;

                // The child item of the current object, in this case a child element.    
				case AccessibleNavigation.FirstChild:
				// First and last child are not answered at ribbon level. The pager buttons belong
				// to their area objects.
				case AccessibleNavigation.LastChild:
					// Scroll buttons are no longer children of the ribbon. They are now children
					// of the area accessible object.
					// 
					return null;
            }

            // With five children the highest valid index is 4. With no children this is -1, so
            // every index fails the check.
            int maxValue = this.AccessibilityObject.GetChildCount() - 1;

            // Check that the value is within the range of our child list.            
            if (ribbonAccessibleChildItemAsInt < 0 || ribbonAccessibleChildItemAsInt > maxValue)
                return null;

            // For example, with five children, item 4 plus Next gives 5, which the check above
            // rejects, while item 2 plus Next returns child 3.
            return this.AccessibilityObject.GetChild((int)ribbonAccessibleChildItemAsInt);
        } 

        #endregion //Navigate

        #endregion //Accessibility Object	

        #region Other

        #region GetGdiDrawStringFlagsForCaption

        /// <summary>
        /// Adds BackslashAsRegularCharacter to the caller's flags only when the manager draws a
        /// glass area, the container is a Form, and either the system is Windows 7 or later or the
        /// form is not maximized. In every other case the flags are returned unchanged.
        /// </summary>
        internal GdiDrawStringFlags GetGdiDrawStringFlagsForCaption( GdiDrawStringFlags baseFlags )
		{
            // Without a manager, or without a glass area, the flags pass through untouched.
            if ( null != this.ToolbarsManager
                && this.ToolbarsManager.HasGlassArea )
            {
                // A dock container that is not a Form yields null here, which leaves the flags
                // unchanged.
                Form frm = this.ToolbarsManager.DockWithinContainer as Form;

                // For example, a maximized glass form on a system earlier than Windows 7 keeps the
                // base flags, while the same form on Windows 7 gets the extra flag.
                if ( null != frm && ( ToolbarsManagerUtilities.IsWindows7OrLater || !( frm.WindowState == FormWindowState.Maximized ) ) )
                    baseFlags |= GdiDrawStringFlags.BackslashAsRegularCharacter;
            }

			return baseFlags;
		}

		#endregion // GetGdiDrawStringFlagsForCaption

		#region DisposeTabManager

		/// <summary>
		/// Removes the ribbon's five tab manager handlers, disposes the tab manager and sets the
		/// field to null. A second call finds null and does nothing.
		/// </summary>
		internal void DisposeTabManager( )
		{
			if ( null != this.tabManager )
			{
				// Removing newly constructed delegates works because delegate equality compares
				// target and method, so these match the ones originally added.
				this.tabManager.SelectedTabItemChanging -= new Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangingEventHandler( this.OnSelectedTabItemChanging );
				this.tabManager.SelectedTabItemChanged -= new Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangedEventHandler( this.OnSelectedTabItemChanged );
				this.tabManager.TabScrolling -= new TabScrollingEventHandler( this.OnTabScrolling );
				this.tabManager.TabScrolled -= new TabScrolledEventHandler( this.OnTabScrolled );
				this.tabManager.TabItemMoving -= new TabManager.TabItemMovingEventHandler( this.OnTabItemMoving );
				
				// Handlers are removed first so the disposal itself raises nothing into this
				// ribbon.
				this.tabManager.Dispose( );
				// Setting the field to null lets later calls, including the one from OnDispose,
				// see that there is no tab manager.
				this.tabManager = null;
			}
		}
        #endregion // DisposeTabManager
        
        #endregion //Other 
	
		#region CaptionButtonsAppearances

        /// <summary>
        /// Provides an instance of <see cref="Infragistics.Win.UltraWinToolbars.CaptionButtonsAppearances"/> object which you can use to apply formatting
        /// to the <see cref="Infragistics.Win.UltraWinToolbars.Ribbon"/> form's caption buttons.
        /// </summary>
        [ LocalizedDescription( "LD_UltraToolbarsManager_P_CaptionButtonsAppearances" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
        public CaptionButtonsAppearances CaptionButtonsAppearances
        {
            get
            {
                // Reads slot 1 through GetCaptionButtonsAppearances. GetObjectData writes this
                // same property, and OnSubObjectPropChanged matches senders against it.
                return this.GetCaptionButtonsAppearances( 1 );    
            }
        }
		
		#endregion // CaptionButtonsAppearances 
	}
}
