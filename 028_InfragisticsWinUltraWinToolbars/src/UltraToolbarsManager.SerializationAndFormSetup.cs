using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Notifications;


namespace Infragistics.Win.UltraWinToolbars
{
	#region UltraToolbarsManager

	/// <summary>
	/// The UltraToolbarsManager component provides a complete and comprehensive, yet highly flexible, toolbars UI system. 
	/// It consists of two main parts: a visual representation of dockable, floating and/or resizeable toolbars, and a 
	/// hierarchy composing a logical representation of a possibly very complex toolbar interface system. 
	/// This second part may be used for menu systems as well as normal toolbar systems.</summary>
	/// <remarks>
	/// <para>
	/// The <see cref="ToolBase"/> hierarchy consists of categories such as menus, toolbars, buttons, etc. It is possible to 
	/// hide, for example, the menus if only a toolbar interface is desired. Please see the notes pertaining <see cref="ToolBase"/> for more details.
	/// </para>
	/// </remarks>
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, 
		IUltraLicensedComponent,
		ISupportInitialize, IToolsCollectionOwner, 
		IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider, IToolbarsManager, 
		ICodeDomSerializableEX, ICodeDomSerializable, IValidatorClient, IPersistComponentSettings,
        IHandleUserPreferenceChanged, INotificationBadgeSettingsOwner
	{
        /// <summary>
        /// Adds the properties of the component that need to be serialized to the specified <see cref="SerializationInfo"/>.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> object.</param>
        /// <param name="context">The <see cref="StreamingContext"/> object.</param>
        protected internal virtual void SerializationHelper(SerializationInfo info, StreamingContext context)
        {
            if (this.ShouldSerializeAppearance())
                Utils.SerializeProperty(info, "Appearance", appearanceHolder);

            if (this.ShouldSerializeAppearances())
                Utils.SerializeProperty(info, "Appearances", appearances);

            if (this.ShouldSerializeDockAreaAppearance())
                Utils.SerializeProperty(info, "DockAreaAppearance", dockAreaAppearanceHolder);

            if (this.ShouldSerializeDockAreaVerticalAppearance())
                Utils.SerializeProperty(info, "DockAreaVerticalAppearance", dockAreaVerticalAppearanceHolder);

            if (this.ShouldSerializeHorizontalToolbarGrabHandleAppearance())
                Utils.SerializeProperty(info, "HorizontalToolbarGrabHandleAppearance", horizontalToolbarGrabHandleAppearanceHolder);

            if (this.ShouldSerializeVerticalToolbarGrabHandleAppearance())
                Utils.SerializeProperty(info, "VerticalToolbarGrabHandleAppearance", verticalToolbarGrabHandleAppearanceHolder);

            if (this.ShouldSerializeHorizontalToolbarGrabHandleWidth())
                Utils.SerializeProperty(info, "HorizontalToolbarGrabHandleWidth", horizontalToolbarGrabHandleWidth);

            if (this.ShouldSerializeVerticalToolbarGrabHandleHeight())
                Utils.SerializeProperty(info, "VerticalToolbarGrabHandleHeight", verticalToolbarGrabHandleHeight);


            if (this.ShouldSerializeAlwaysShowMenusExpanded())
                Utils.SerializeProperty(info, "AlwaysShowMenusExpanded", alwaysShowMenusExpanded);

            if (this.ShouldSerializeFloatingToolbarFadeDelay())
                Utils.SerializeProperty(info, "FloatingToolbarFadeDelay", floatingToolbarFadeDelay);

            if (this.ShouldSerializeFormDisplayStyle())
                Utils.SerializeProperty(info, "FormDisplayStyle", formDisplayStyle);

            if (this.ShouldSerializeImageTransparentColor())
                Utils.SerializeProperty(info, "ImageTransparentColor", imageTransparentColor);

            if (this.ShouldSerializeLockToolbars())
                Utils.SerializeProperty(info, "LockToolbars", lockToolbars);

            if (this.ShouldSerializeMdiMergeable())
                Utils.SerializeProperty(info, "MdiMergeable", mdiMergeable);

            if (this.ShouldSerializeMenuAnimationStyle())
                Utils.SerializeProperty(info, "MenuAnimationStyle", menuAnimationStyle);

            if (this.ShouldSerializeMenuSettings())
                Utils.SerializeProperty(info, "MenuSettings", menuSettings);

            if (this.ShouldSerializeMergedTools())
                Utils.SerializeProperty(info, "MergedTools", mergedTools);

            if (this.ShouldSerializeOptionSets())
                Utils.SerializeProperty(info, "OptionSets", optionSets);
            if (this.ShouldSerializeRibbon())
                Utils.SerializeProperty(info, "Ribbon", ribbon);

            // Several settings below are compared with their default value in place rather than
            // through a ShouldSerialize method. Only values different from the default are
            // written.
            if (this.rightAlignedMenus != DefaultableBoolean.Default)
                Utils.SerializeProperty(info, "RightAlignedMenus", rightAlignedMenus);

            if (this.ShouldSerializeShowFontNamesInFont())
                Utils.SerializeProperty(info, "ShowFontNamesInFont", showFontNamesInFont);

            if (this.ShouldSerializeShowFullMenusDelay())
                Utils.SerializeProperty(info, "ShowFullMenusDelay", showFullMenusDelay);
            
            if (this.ShouldSerializeShowMenuShadows())
                Utils.SerializeProperty(info, "ShowMenuShadows", showMenuShadows);

            if (this.ShouldSerializeShowQuickCustomizeButton())
                Utils.SerializeProperty(info, "ShowQuickCustomizeButton", showQuickCustomizeButton);

            if (this.ShouldSerializeShowShortcutsInToolTips())
                Utils.SerializeProperty(info, "ShowShortcutsInToolTips", showShortcutsInToolTips);

            if (this.ShouldSerializeShowToolTips())
                Utils.SerializeProperty(info, "ShowToolTips", showToolTips);

            if (this.ShouldSerializeStyle())
                Utils.SerializeProperty(info, "Style", style);

            if (this.ShouldSerializeToolbars())
                Utils.SerializeProperty(info, "Toolbars", toolbars);

			if (this.ShouldSerializeTools())	        
                Utils.SerializeProperty(info, "Tools", tools);

            if (this.ShouldSerializeToolbarSettings())
                Utils.SerializeProperty(info, "ToolbarSettings", toolbarSettings);
	    
			
			if (this.ShouldSerializeUseLargeImagesOnMenu())
                Utils.SerializeProperty(info, "UseLargeImagesOnMenu", useLargeImagesOnMenu);
            
            if (this.ShouldSerializeUseLargeImagesOnToolbar())
                Utils.SerializeProperty(info, "UseLargeImagesOnToolbar", useLargeImagesOnToolbar);

            // The public property is compared, but the backing field is what gets written.
            if (this.RuntimeCustomizationOptions != RuntimeCustomizationOptions.All)
                Utils.SerializeProperty(info, "RuntimeCustomizationOptions", this.runtimeCustomizationOptions);

            if (this.ShouldSerializeToolTipDisplayStyle())
                Utils.SerializeProperty(info, "ToolTipDisplayStyle", this.toolTipDisplayStyle);

            if (this.transitionAreas != ToolbarTransitionAreas.Default)
                Utils.SerializeProperty(info, "TransitionAreas", this.transitionAreas);

            // autoGenerateKeyTips and office2007UICompatibility default to true, so they are
            // written only when false.
            if (this.autoGenerateKeyTips != true)
                Utils.SerializeProperty(info, "AutoGenerateKeyTips", this.autoGenerateKeyTips);

            if (this.office2007UICompatibility != true)
                Utils.SerializeProperty(info, "Office2007UICompatibility", this.office2007UICompatibility);

            if (this.ShouldSerializeMiniToolbar())
                Utils.SerializeProperty(info, "MiniToolbar", this.miniToolbar);

            if (this.ShouldSerializeNavigationToolbar())
                Utils.SerializeProperty(info, "NavigationToolbar", this.navigationToolbar);

            if (this.touchEnabled != DefaultableBoolean.Default)
                Utils.SerializeProperty(info, "TouchEnabled", this.touchEnabled);

            // A toolSortingPrecedence whose underlying value is 0 is treated as the default and is
            // not written.
            if ((int)this.toolSortingPrecedence != 0)
                Utils.SerializeProperty(info, "ToolSortingPrecedence", this.toolSortingPrecedence);

            if(this.ShouldSerializeNotificationBadgeSettings())
                Utils.SerializeProperty(info, "NotificationBadgeSettings", this.notificationBadgeSettings);

            if (this.ShouldSerializeMultiMonitorDropDownBehavior())
                Utils.SerializeProperty(info, "MultiMonitorDropDownBehavior", this.multiMonitorDropDownBehavior);
        }			

        /// <summary>
        /// Returns false for any property that is already set on the appearance, so earlier, more
        /// specific values are never overwritten. Otherwise it returns true only if every flag in
        /// appearanceProperty was requested.
        /// </summary>
        internal static bool ShouldSetAppearanceProperty( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags appearanceProperty)
        {
            // Make sure we skip looking up properties that have already been looked up.
            // This can save tons of effort if an individual element is bound to a style.
            if ((appearance.HasPropertyBeenSet(appearanceProperty)))
                return false;
                
            // All bits of appearanceProperty must be present in requestedProps. A partial match
            // does not count.
            return ((requestedProps & appearanceProperty) == appearanceProperty);
        }

		internal bool ShouldDisplayInsertionPoint(ToolBase tool, UIElement element)
		{
			// if we're calling this method because we need to know whether to skip drawing a tool then we need
			// to look at the current state of the manager and determine if it's dragging. we can't just use
			// the IsDragging flag since it is not set until we actually perform the drag and drop routine which
			// occurs when we drop. if we are customizing and dragging then we'll use the callback method.
			if (this.Customizing == true && this.CustomizeDialog.ShouldDisplayInsertionPoint(tool, element))
				return true;

			// Outside customization, an insertion mark is only drawn while a tool drag is in
			// progress.
			if (false == IsToolBeingDragged())
				return false;
			
			// don't show the insertion point if we are over the tool that's
			// being dragged
			if (null != tool && this.ToolBeingDragged == tool)
				return false;

			// only return true if not over a no-drop zone
			if (!this.ToolDragPointInfo.IsOverNoDropZone && this.ToolDragPointInfo.VToolContainingInsertionPoint != null)
				return this.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement == element;

			return false;
		}

        /// <summary>
        /// Returns whether a resize area should be added for the specified edge.
        /// </summary>
        /// <param name="position">The position to check</param>
        /// <returns>True if a resize area should be added.</returns>
        internal bool ShouldIncludeResizeArea(DockedPosition position)
        {
            // Only exclude bottom.
            if (DockedPosition.Bottom != position)
                return true;
    
            // Only exclude in certain circumstances.
            if (this.FormWindowState != FormWindowState.Maximized)
                return true;

            // And only on a non-mdi-child form...
            Form form = this.FindForm();
            if (null == form)
                return true;
            if (form.IsMdiChild)
                return true;

            return !IsFullScreen(form.Bounds);
        }

    	/// <summary>
    	/// Returns true when scaling is allowed: equal sizes, shrinking in both dimensions, or
    	/// enlarging an image no bigger than the small size to the large size. For example, if the
    	/// small size is 16x16 and the large size is 32x32, a 16x16 image may be scaled up to
    	/// 32x32. A 24x24 image may not.
    	/// </summary>
    	internal bool ShouldScaleImage(Size imageSize, Size requiredSize)
        {
            // Cache the resolved ImageSizeLarge.
            Size resolvedImageSizeLarge = this.ImageSizeLargeResolved;
            
            // We only want to scale if we have to do to
            if (imageSize == requiredSize)
                return true;
            
            // Shrinking an image is always allowed.
            else if (imageSize.Width > requiredSize.Width && imageSize.Height > requiredSize.Height)
                return true;
            
            // Or, we only want to scale up images if we neeed a full size image and have
            // scaled down image.
            else if (requiredSize == resolvedImageSizeLarge)
            {
				// An image only counts as small-sized if it fits within ImageSizeSmallResolved in
				// both width and height.
				Size smallImageSize = this.ImageSizeSmallResolved;
                if (imageSize.Width <= smallImageSize.Width && imageSize.Height <= smallImageSize.Height)
                    return true;
            }

            // Any other mix is refused, such as growing to a size that is not the large size, or
            // shrinking in only one dimension.
            return false;
        }

        /// <summary>
        /// Shows the system menu based on the current state.
        /// </summary>
        /// <param name="showApplicationMenuIfVisible">True if the application menu (if displayed) should be shown if it is not expanded.</param>
        /// <param name="form">The associated form</param>
        /// <returns>True if the menu was shown and processed.</returns>
        internal bool ShowSystemMenu(bool showApplicationMenuIfVisible, Form form)
        {
            if (this.HasRibbon)
            {
                // A minimized form has no visible ribbon caption, so the system menu drops down
                // from the form's own screen bounds.
                if (form != null &&
                    form.WindowState == FormWindowState.Minimized)
                {
                    Rectangle rect = form.RectangleToScreen(new Rectangle(Point.Empty, form.Size));
                    this.CaptionSystemMenu.DropDown(form, rect.Location, rect, DropDownPosition.BelowExclusionRect, false, true, this.RightAlignedMenusResolved, true, null);
                    return true;
                }
                switch (this.ribbon.DisplayModeResolved)
                {
                    case RibbonDisplayMode.AutoHide:
                        {
                            // ignore the click in autohide mode
                            return false;
                        }
                    default:
                        
                        // check to see if we want to show the application menu and the option to minimize the ribbon is on
                        if (showApplicationMenuIfVisible &&
                            this.Ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.Orb)
                        {
                            this.Ribbon.ApplicationMenu.MenuAgent.DropDown();
                            return true;  
                        }

                        // The menu is also shown from the caption area when the application menu was not requested.
                        if (this.Ribbon.IsSystemMenuVisibleInCaption(true) ||
                            ( !showApplicationMenuIfVisible && this.Ribbon.IsCaptionAreaVisible ))
                        {
                            // Find the associated tool
                            SystemMenuTool systemMenuTool = this.CaptionSystemMenu;

                            // The drop-down is anchored to the system menu tool's element if it
                            // has one. Otherwise it uses a strip of the caption area, one
                            // system-menu-icon wide, on the left.
                            Control control = null;
                            Rectangle rect = Rectangle.Empty;
                            UIElement uiElement = systemMenuTool != null ? systemMenuTool.UIElement : null;
                            if (uiElement != null)
                            {
                                control = uiElement.Control;
                                rect = uiElement.Rect;
                            }
                            else
                            {
                                UIElement captionArea = this.Ribbon.GetRibbonElement(typeof(RibbonCaptionAreaUIElement));
                                if (null != captionArea)
                                {
                                    control = captionArea.Control;
                                    rect = captionArea.RectInsideBorders;
                                    rect.Width = Ribbon.RibbonMetrics.SystemMenuIconSize.Width;
                                }
                            }

                            // A control without a handle cannot map its rectangle to screen
                            // coordinates, so the menu is not shown and the method returns false.
                            if (control != null &&
                                control.IsHandleCreated)
                            {
                                // A caption area alone is not enough to show the menu. The system
                                // menu tool must also exist.
                                if (systemMenuTool == null)
                                    return false;

                                Rectangle screenRect = control.RectangleToScreen(rect);
                                Point dropDownPoint = systemMenuTool.GetDropDownPoint(screenRect);

                                systemMenuTool.DropDown(control, dropDownPoint, screenRect, DropDownPosition.BelowExclusionRect, false, true, this.RightAlignedMenusResolved, true, null);
                                return true;
                            }
                        }

                        break;
                }
            }

            return false;
        }

        internal void RefreshGlass()
        {
            // Glass changes made during initialization or loading are postponed. The flag records
            // that the refresh still has to run once loading is done.
            if (this.Initializing || this.Loading)
            {
                this.delayedRefreshGlassRequired = true;
                return;
            }

            Form form = this.DockWithinContainer as Form;
            // Glass calls need the native window handle, so nothing happens until the handle
            // exists.
            if (form != null && form.IsHandleCreated) // check if the form has had a handle allocated first
            {
				if (this.IsGlassSupportedResolved)
                {
                    // When the ribbon sits on glass, it takes priority over the navigation toolbar
                    // and the caption. For Office2010 and Office2013 styles, the ribbon is used
                    // only while its tab area is visible.
                    if (this.HasRibbon && this.Ribbon.IsOnGlassArea &&
                        (this.StyleResolved != ToolbarStyle.Office2010 && this.StyleResolved != ToolbarStyle.Office2013 || this.Ribbon.IsTabAreaVisible))
                    {
                        ExtendGlassIntoRibbon(form.Handle);
                    }
                    else if (this.HasNavigationToolbar && this.NavigationToolbar.IsOnGlassArea)
                    {
                        ExtendGlassIntoNavigationToolbar(form.Handle);
                    }
                    else if (ToolbarsManagerUtilities.ShouldToolbarsManagerRenderCustomGlassArea(this.FormDisplayStyleResolved))
                    {
                        ExtendGlassIntoCaption(form.Handle);
                    }
                    else
                    {
                        RemoveGlass(form.Handle);
                    }
                }
                else
                {
                    RemoveGlass(form.Handle);
                }

                // We may need to change the region for the form depending
                // on whether there is glass or not.
                //
                this.UpdateFormRegion();
            }
        }

        internal void VerifyActiveMdiChildHasChanged(Form previousActiveMdiChild)
        {
            Form form = this.DockWithinContainer as Form;
            if (form != null && form.IsMdiContainer)
            {                
                Form mdiChild = form.ActiveMdiChild;                

                // In the case were new windows are opened the mdi child window processing
                // may have already been done prior to the this message being processed
                if (previousActiveMdiChild != null &&
                    false == previousActiveMdiChild.IsDisposed &&
                    false == previousActiveMdiChild.Disposing &&
                    form.ActiveMdiChild == previousActiveMdiChild)
                {
                    this.CheckMdiChildWindowState();
                    return;
                }
                else
                {
                    // The active child was closed or cleared, so the window state is checked again
                    // to bring the maximized MDI layout up to date.
                    if (mdiChild == null)
                    {                    
                        this.CheckMdiChildWindowState();
                        return;
                    }
                }
            }
        }

        internal void VerifyFloatingWindowVisibility(bool show)
        {
            this.ShowFloatingWindows(show);
        }

        /// <summary>
        /// Activates the associated form if possible
        /// </summary>
		protected virtual bool ActivateForm()
		{
			// You cannot use the Focus method to activate a form. So, this 
			// ActivateForm method exists so that derived classes can override 
			// it to do just that.
			// Focus doesn't seem to change the actual foreground window, but rather
			// the control that has the input focus. So it doesn't even seem to cause
			// a change to the WM_ACTIVATE. When we deactivate, the window takes a 
			// new WM_ACTIVATE independent of whether we change the focus ourselves or not.
			//
            Form form = this.FindForm();

			// With no form to activate the method returns false. Otherwise it reports true,
			// whatever the activation call did.
			if (null == form)
				return false;

            ToolbarsManagerUtilities.ActivateForm(form);
            return true;
		}

		/// <summary>
		/// Creates a new accessibility object for a specified object 
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>CreateAccessibilityInstance</b> method is used to provide a custom implementation of the 
		/// <see cref="AccessibleObject"/> class associated with the object passed to this method.</p>
		/// </remarks>
		/// <param name="relatedObject">Object for which to create an accessibility object</param>
		/// <returns><see cref="AccessibleObject"/> instance created for the specified object</returns>
		/// <seealso cref="ToolBase.CreateAccessibilityInstance"/>
        // We can't make this protected abstract, because it would break API
		protected internal virtual AccessibleObject CreateAccessibilityInstance(object relatedObject)
		{
			// Tools and each known toolbar or ribbon type get their own accessibility object. The
			// more specific checks come before UltraToolbar.
			ToolBase tool = relatedObject as ToolBase;

			if (null != tool)
				return tool.CreateAccessibilityInstance();

            if (relatedObject is QuickAccessToolbar)
                return new QuickAccessToolbar.QuickAccessToolbarAccessibleObject(relatedObject as QuickAccessToolbar).AccessibleObject;

            if (relatedObject is RibbonTabItemToolbar)
                return new RibbonTabItemToolbar.RibbonTabItemToolbarAccessibleObject(relatedObject as RibbonTabItemToolbar).AccessibleObject;

			if (relatedObject is UltraToolbar)
				return new UltraToolbarBase.ToolbarAccessibleObject(relatedObject as UltraToolbar).AccessibleObject;

            if (relatedObject is UltraToolbarsDockArea)
                return new UltraToolbarsManager.DockAreaAccessibleObject(relatedObject as UltraToolbarsDockArea);

            if (relatedObject is NavigationToolbar)
                return new UltraToolbarBase.ToolbarAccessibleObject(relatedObject as NavigationToolbar).AccessibleObject;

            if (relatedObject is ApplicationMenuControl)
                return new ApplicationMenuControl.ApplicationMenuControlAccessibleObject(relatedObject as ApplicationMenuControl);

            if (relatedObject is ApplicationMenuFooterToolbar)
                return new ApplicationMenuFooterToolbar.ApplicationMenuFooterToolbarAccessibleObject(relatedObject as ApplicationMenuFooterToolbar).AccessibleObject;
            
            if (relatedObject is Ribbon)
                return new Ribbon.RibbonAccessibleObject(relatedObject as Ribbon).AccessibleObject;

            if (relatedObject is ApplicationMenuLeftArea)
                return new ApplicationMenuLeftArea.ApplicationMenuLeftAreaAccessibleObject(relatedObject as ApplicationMenuLeftArea).AccessibleObject;
            
            if (relatedObject is ApplicationMenuRightArea)
                return new ApplicationMenuRightArea.ApplicationMenuRightAreaAccessibleObject(relatedObject as ApplicationMenuRightArea).AccessibleObject;
            
            if (relatedObject is NavigationMenu)
                return new NavigationMenu.NavigationMenuAccessibleObject(relatedObject as NavigationMenu).AccessibleObject;

			if (relatedObject is MiniToolbar)
				return new MiniToolbar.MiniToolbarAccessibleObject(relatedObject as MiniToolbar).AccessibleObject;
            
            // Ribbon sub-parts are passed in as an array: the context kind at index 0, the owning
            // Ribbon or RibbonGroup at 1, and for caption and pager buttons, a button index or
            // ScrollButton at 2.
            object[] contextArray = relatedObject as object[];
            
            if (contextArray != null)
            {
                object type = contextArray[0];
                if (type is Ribbon.RibbonAccessibleObjectContext)
                {
                    switch ((Ribbon.RibbonAccessibleObjectContext)type)
                    {
                        case Ribbon.RibbonAccessibleObjectContext.CaptionArea:
                            return new Ribbon.RibbonCaptionAreaAccessibleObject(contextArray[1] as Ribbon).AccessibleObject;
                        case Ribbon.RibbonAccessibleObjectContext.CaptionButton:
                            return new Ribbon.RibbonCaptionButtonAccessibleObject(contextArray[1] as Ribbon, (int)contextArray[2]).AccessibleObject;
                        case Ribbon.RibbonAccessibleObjectContext.TabItemArea:
                            return new Ribbon.RibbonTabItemAreaAccessibleObject(contextArray[1] as Ribbon).AccessibleObject;
                        case Ribbon.RibbonAccessibleObjectContext.GroupArea:
                            return new Ribbon.RibbonGroupAreaAccessibleObject(contextArray[1] as Ribbon).AccessibleObject;
                        case Ribbon.RibbonAccessibleObjectContext.TabItemAreaPagerButton:
                            return new Ribbon.RibbonTabPagerButtonAccessibleObject(contextArray[1] as Ribbon, (ScrollButton)contextArray[2]).AccessibleObject;
                        case Ribbon.RibbonAccessibleObjectContext.GroupAreaPagerButton:
                            return new Ribbon.RibbonGroupAreaPagerButtonAccessibleObject(contextArray[1] as Ribbon, (ScrollButton)contextArray[2]).AccessibleObject;
                        case Ribbon.RibbonAccessibleObjectContext.DialogBoxLauncher:
                            return new RibbonGroup.DialogBoxLauncherAccessibleObject(contextArray[1] as RibbonGroup).AccessibleObject;
                        case Ribbon.RibbonAccessibleObjectContext.RibbonGroup:
                            return new RibbonGroup.RibbonGroupAccessibleObject(contextArray[1] as RibbonGroup).AccessibleObject;
                        case Ribbon.RibbonAccessibleObjectContext.RibbonGroupButton:
                            return new RibbonGroup.RibbonGroupButtonAccessibleObject(contextArray[1] as RibbonGroup).AccessibleObject;
                    }
                }
            }

			// An unrecognized object, or a context array with an unknown kind, gets no
			// accessibility object.
			return null;
		}

        /// <summary>
        /// Returns the form window state.
        /// </summary>
        /// <remarks>
        /// <p><b>Note:</b> This member is for internal use only.</p>
        /// </remarks>
        /// <seealso cref="UltraToolbarsManager.IsFormMaximized"/>
        /// <seealso cref="UltraToolbarsManager.FormWindowState"/>
		protected internal virtual FormWindowState FormWindowState
		{
			get
			{
				Form form = this.FindForm();

				// With no form, the window state is reported as Normal.
				if (null == form)
					return FormWindowState.Normal;

				return form.WindowState;
			}
		}

        /// <summary>
        /// Returns a boolean value indicating whether the specified control is on an active form
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
		protected virtual bool IsControlOnActiveForm(Control control)
		{
			// A null control is never on an active form.
			if (null == control)
				return false;

			return UltraToolbarsManager.IsFormActiveHelper(FindFormHelper(control));
		}

        /// <summary>
        /// This is called at the start of the <see cref="ISupportInitialize"/> 
        /// sequence and is provided as a sort of convenience alternative to deriving 
        /// from this class and overriding the <see cref="ISupportInitialize.BeginInit"/>
        /// method which is much more 'expensive' so to speak.
        /// </summary>
		protected virtual void OnBeginInit()
		{
		}

        /// <summary>
        /// This is called at the end of the <see cref="ISupportInitialize"/> 
        /// sequence and is provided as a sort of convenience alternative to deriving 
        /// from this class and overriding the <see cref="ISupportInitialize.EndInit"/>
        /// method which is much more 'expensive' so to speak.
        /// </summary>
        protected virtual void OnEndInit()
		{
		}

        protected internal virtual void OnFloatingToolbarWindowShown(FloatingToolbarWindowBase floatingToolbarWindow)
        {
            // do nothing
        }

		/// <summary>
		/// Called when the parent form is activated.
		/// </summary>
		protected void OnFormActivated()
		{
			// Both overloads pass null sender and args, so the handlers must not depend on them.
			this.OnFormActivated(null, null);   
		}

		/// <summary>
		/// Called when the parent form deactivates.
		/// </summary>
		protected void OnFormDeactivate()
		{
			this.OnFormDeactivate(null, null);
		}

        private void AddMaximizedMdiChildForm(Form form)
        {
            // initialize the storage structure if necessary
            if (null == this.maximizedMdiChildren)
            {
                // The subclasser is told when the dictionary is created because a child may have
                // been maximized before any storage existed to record it.
                this.maximizedMdiChildren = new Dictionary<Form, object>();

                // It is possible for a child to have been maximized but the collection not
                // setup at the time. We'll check for this when initializing the collection.
                if (this.mdiClientSubClasser != null)
                    ((MdiClientSubClasser)this.mdiClientSubClasser).OnMaximizedMdiChildrenCollectionCreated();
            }

            // A form is recorded only once, so its Disposed handler is never attached twice.
            if (this.maximizedMdiChildren.ContainsKey(form))
                return;

            // hook the Disposed event so we can remove the "record"
            form.Disposed += new EventHandler(this.OnMaximizedMdiChildFormDisposed);

            // now just store the form and the value we are storing is irrelevant because
            // we really just need to know when the Dispose call was made.
            this.maximizedMdiChildren.Add(form, null);
        }

        internal void AddMessageFilter()
        {
            // The filter is added only once, and never at design time or during initialization.
            // messageFilterActive is set only when AddManager does not throw.
            if ( !this.messageFilterActive && !this.DesignMode && !this.Initializing )
            {
                try
                {
                    MessageFilterManager.AddManager( this );
                    this.messageFilterActive = true;
                }
                catch
                {
                }
            }
        }

        private void AddToolbarsToDockArea(DockedPosition targetDockArea)
        {
            List<UltraToolbar> toolbarList = null;

            foreach (UltraToolbar toolbar in this.Toolbars)
            {
                if (toolbar.VisibleResolved == false)
                    continue;

                if ( toolbar.DockedPosition != targetDockArea )
                    continue;

                // Floating toolbars are added straight away with no sorting, because they have no
                // row or column in a dock area.
                if (DockedPosition.Floating == targetDockArea)
                {
                    this.AddToolbarToDockArea(toolbar);
                    toolbar.SaveDockedPosition(); 
                    continue;
                }

                if (null == toolbarList)
                    toolbarList = new List<UltraToolbar>(this.Toolbars.Count);

                toolbarList.Add(toolbar);
            }

            // An empty list means every toolbar at this position was hidden or docked somewhere
            // else, so there is nothing to lay out.
            if (null == toolbarList || toolbarList.Count < 1)
                return;

            this.AddToolbarsToDockArea(toolbarList);
        }

        private void AddToolbarsToDockArea(List<UltraToolbar> toolbarList)
        {
            if (toolbarList.Count > 1)
            {
                // The sort runs only when there are at least two toolbars. The order is dock
                // position, then row and column when both toolbars have a row, then Index. A
                // toolbar with no row (-1) goes after one that has a row. Index is the last
                // tie-breaker, so the order is fixed for the same set of toolbars.
                toolbarList.Sort(
                    delegate(UltraToolbar toolbar1, UltraToolbar toolbar2)
                    {
                        if (toolbar1 == toolbar2)
                            return 0;

                        // Sort first by position.
                        int comparison = (int)toolbar1.DockedPosition - (int)toolbar2.DockedPosition;
                        if (comparison != 0)
                            return comparison;

                        // Then by row.
                        if (toolbar1.DockedRow >= 0 && toolbar2.DockedRow >= 0)
                        {
                            comparison = toolbar1.DockedRow - toolbar2.DockedRow;
                            if (comparison != 0)
                                return comparison;

                            comparison = toolbar1.DockedColumn - toolbar2.DockedColumn;
                            if (comparison != 0)
                                return comparison;
                        }
                        else
                        {
                            // If both don't have a set row, don't touch the comparison.
                            if (toolbar1.DockedRow == -1 && toolbar2.DockedRow >= 0)
                                return 1;

                            if (toolbar1.DockedRow >= 0 && toolbar2.DockedRow == -1)
                                return -1;
                        }

                        // Then by index.
                        comparison = toolbar1.Index - toolbar2.Index;
                        if (comparison != 0)
                            return comparison;

                        // This shouldn't ever happen because we checked for the same instance above.  Just in case...
                        return 0;
                    });
            }

            // Start with a position no toolbar has, so the first toolbar always resets the row
            // offset and records its position.
            DockedPosition currentPosition = (DockedPosition)(-1);
            // rowChange is the number of rows the earlier toolbars in the same dock area were
            // pushed down by. For example, if the first toolbar asked for row 0 and ended up on
            // row 1, then later toolbars in that area have 1 added to their stored row.
            int rowChange = 0;

            foreach (UltraToolbar toolbar in toolbarList)
            {
                // If the current position has changed, reset the row change.
                if (toolbar.DockedPosition != currentPosition)
                {
                    rowChange = 0;
                    currentPosition = toolbar.DockedPosition;
                }

                // If the toolbar has a row...
                if (toolbar.DockedRow >= 0)
                {
                    // Try to reset the row by pretending everything goes through a LayoutChangedDocked.
                    toolbar.InternalSetDockedRow(toolbar.DockedRow + rowChange);
                }
                
                // Add the toolbar and store the row it was placed on.
                int rowBefore = Math.Max(0, toolbar.DockedRow);
                this.AddToolbarToDockArea(toolbar);
                toolbar.SaveDockedPosition();

                // Update the row change.
                rowChange += toolbar.DockedRow - rowBefore;
            }
        }

        private void CheckForFillControl(Control containerControl)
        {
            // This check applies only to a designer session after initialization. At run time, or
            // when no designer or form-manager designer is found, the method does nothing.
            if (!this.DesignMode || !this.Initialized)
                return;

            IDesignerHost host = this.DesignerHost;
            if (host == null)
                return;

            Infragistics.Win.UltraWinForm.IFormManagerDesigner designer = host.GetDesigner(this) as Infragistics.Win.UltraWinForm.IFormManagerDesigner;
            if (designer == null)
                return;

            designer.CheckForFillControl(containerControl);
        }

        private void CheckIfMdiClientSubclasserNeeded(Form form)
        {
            bool needSubClasser = false;

            // An MDI client subclasser is needed only for a live, handle-created MDI container
            // that is the dock container, and only at run time.
            if (form != null &&
                form == this.dockWithinContainer &&
                form.IsMdiContainer &&
                !form.Disposing &&
                !form.IsDisposed &&
                form.IsHandleCreated &&
                !this.DesignMode)
                needSubClasser = true;

            // Nothing changes when the current state already matches what is needed, whether a
            // subclasser exists or not.
            if (!needSubClasser)
            {
                if (this.mdiClientSubClasser == null)
                    return;
            }
            else
            {
                if (this.mdiClientSubClasser != null)
                    return;
            }

            try
            {
                PermissionSet ps = new PermissionSet(null);
                ps.AddPermission(new SecurityPermission(SecurityPermissionFlag.UnmanagedCode));
                ps.AddPermission(new UIPermission(UIPermissionWindow.SafeTopLevelWindows));
                // Only assert if we'll be able to undo the assertion later
                if (Utilities.CanAssert)
                    ps.Assert();
                
                if (!needSubClasser)
                    this.DeactivateMdiSubClassers();
                else
                    this.CreateMdiSubClassers(form);

                // Any exception skips this revert and is swallowed by the catch below.
                System.Security.PermissionSet.RevertAssert();
            }
            catch
            {
            }
        }

        private void CheckIfFormSubclasserNeeded()
        {
            this.CheckIfFormSubclasserNeeded(false);
        }

        internal void CheckIfFormSubclasserNeeded(bool skipActivation)
        {
            bool needSubClasser = false;

            // A form subclasser is needed only when docking into a Form whose display style is not
            // Standard.
            if ((this.dockWithinContainer is Form) &&
                FormDisplayStyleResolved != FormDisplayStyle.Standard)
                needSubClasser = true;


            if (!needSubClasser)
            {
                if (this.formSubClasser == null)
                    return;
            }
            else
            {
                // If a subclasser is already in place, just activate it
                // unless the activation should be skipped.
                //
                FormSubClasser previousSubClasser = this.formSubClasser as FormSubClasser;
                // An existing subclasser is reused rather than replaced. skipActivation lets
                // callers keep it inactive.
                if (previousSubClasser != null)
                {
                    if (!skipActivation)
                        previousSubClasser.Activate();

                    return;
                }
            }

            try
            {
                PermissionSet ps = new PermissionSet(null);
                ps.AddPermission(new SecurityPermission(SecurityPermissionFlag.UnmanagedCode));
                ps.AddPermission(new UIPermission(UIPermissionWindow.SafeTopLevelWindows));
                // Unlike the MDI path, this assert does not check CanAssert first.
                ps.Assert();

                if (!needSubClasser)
                    this.DeactivateFormSubClasser();
                else
                {
                    this.CreateFormSubClasser();
                }

                System.Security.PermissionSet.RevertAssert();
            }
            catch
            {
            }
        }

        private void CheckFormSystemMenu()
        {
            Form form = this.DockWithinContainer as Form;
            if (form == null || !form.IsHandleCreated)
                return;

            try
            {
                // Passing false returns the form's current system menu without resetting it. A
                // zero handle means there is no menu, and no tool is built.
                IntPtr hSystemMenu = NativeWindowMethods.GetSystemMenuApi(form.Handle, false);

                if ( hSystemMenu != IntPtr.Zero)
                    this.InitializeSystemMenu(hSystemMenu, form, ref this.captionSystemMenu, ref this.captionSystemMenuImage, ref this.captionSystemMenuStream, this.Ribbon.TabItemToolbar, SystemMenuSource.DockWithinContainerForm);
            }
            catch
            {
            }
        }
    }

	#endregion UltraToolbarsManager
}
