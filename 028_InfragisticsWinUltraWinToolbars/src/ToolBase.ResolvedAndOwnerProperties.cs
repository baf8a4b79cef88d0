using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Base class for all toolbar tools.
    /// </summary>
    public abstract partial class ToolBase
        : KeyedSubObjectBase
        , IComparable
        , Infragistics.Win.UltraWinToolbars.IKeyTipProvider
        , Infragistics.Win.UltraWinToolbars.IProcessMnemonic
        , INotificationBadgeProvider
        , INotificationBadgeSettingsOwner
    {

        #region Bounds
        /// <summary>
        /// Returns or sets the bounds of the UIElement that represents the ToolBase.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Drawing.Rectangle Bounds
        {
            get
            {
                Infragistics.Win.UIElement bounds_uiElement = this.UIElement;
				// A tool that currently has no UI element has no bounds; callers get
				// Rectangle.Empty, not null.
				if (null == bounds_uiElement) 
				{
					return Rectangle.Empty;
				}

				try
				{
					// RectangleToScreen maps the element's client rectangle into screen
					// coordinates. Any failure here, such as a control whose handle is gone,
					// yields an empty rectangle rather than an exception, so callers always get a
					// value.
					return bounds_uiElement.Control.RectangleToScreen(bounds_uiElement.Rect);
				}
				catch 
				{
					return Rectangle.Empty;
				}
            }
        }
        #endregion //Bounds

        #region CaptionResolved

        /// <summary>
        /// Gets the caption as used by the UI element.
        /// </summary>
        /// <value>The caption as used by the UI element.</value>
        /// <seealso cref="SharedProps.Caption"/>
        /// <seealso cref="InstanceProps.Caption"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string CaptionResolved
        {
            get 
            { 
                // CaptionResolvedInternal is assumed non-null here, since Length is read without a
                // check.
                string caption = this.CaptionResolvedInternal;

				// Inside a ribbon group, with Office 2007 resolution enforced, a trailing ellipsis
				// is removed. For example "Save As..." becomes "Save As". The Length > 2 test
				// keeps the Substring from being applied to a caption shorter than the three dots.
				if (this.OwnerIsRibbonGroup &&
					caption.Length > 2 &&
					caption.EndsWith("...") &&
					this.ToolbarsManagerInControl != null &&
					this.ToolbarsManagerInControl.EnforceOffice2007Resolution)
					caption = caption.Substring(0, caption.Length - 3);
				 
				return caption; 
            }
        }

        /// <summary>
        /// Gets the caption as the user sees it (internal).
        /// </summary>
		private string CaptionResolvedInternal
        {
            get
            {
				// Special case the task pane header menu and label tools
				if (this is TaskPaneToolbarMenuTool)
					return this.OwningToolbarInternal.OwningTaskPaneToolbar.HeaderMenuCaption;

				if (this is TaskPaneToolbarLabelTool)
					return this.OwningToolbarInternal.OwningTaskPaneToolbar.HeaderLabelCaption;

                // Order of precedence: a user customization first, then the underlying tool's
                // instance caption, then its shared caption, and finally the tool type's default.
                // Swapping any two steps changes which setting wins.
                if (this.ShouldSerializeCustomizedCaption(true))
                {
                    return this.CustomizedCaption;
                }

                ToolBase underlyingTool = this.UnderlyingTool;

                // instanceProps is read through the field rather than the InstanceProps property,
                // so no props object is created just to read a caption. Reading the property would
                // also drop the props of a root tool.
                if (underlyingTool != null && underlyingTool.instanceProps != null &&
                    underlyingTool.instanceProps.ShouldSerializeCaption())
                {
                    return underlyingTool.instanceProps.Caption;
                }

                if (underlyingTool != null && underlyingTool.SharedProps.ShouldSerializeCaption())
                {
                    return underlyingTool.SharedProps.Caption;
                }

                return this.DefaultCaption;

            }
        }
        #endregion CaptionResolved

		#region ComponentRole

		/// <summary>
		/// Returns the componet role for the tool (read-only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Infragistics.Win.AppStyling.ComponentRole ComponentRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;
				return manager != null ? manager.ComponentRole : null;
			}
		}
		#endregion //ComponentRole

		#region ContainsAllDisabledItems
		internal virtual bool ContainsAllDisabledItems
		{
			get { return false; }

		}
		#endregion //ContainsAllDisabledItems	
    
        #region CustomizerCaptionResolved

        /// <summary>
        /// Gets the caption used by the ToolbarsManager ToolCustomizer dialog.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]			
        public string CustomizerCaptionResolved
        {
            get
            {
                // An explicit customizer caption wins. Otherwise the resolved caption is used, and
                // if that is null or empty the Key is shown, so the customizer never lists a blank
                // entry.
                if (this.UnderlyingTool != null && this.UnderlyingTool.SharedProps.ShouldSerializeCustomizerCaption())
                {
                    return this.UnderlyingTool.SharedProps.CustomizerCaption;
                }

                string caption = string.Empty;
                if (this.UnderlyingTool != null)
                {
                    caption = this.UnderlyingTool.CaptionResolved;
                }
                if (caption != null && caption.Length > 0)
                {
                    return caption;
                }

                return this.Key;
            }
        }

        #endregion CustomizerCaptionResolved

        #region CustomizerDecriptionResolved

        /// <summary>
        /// Gets the description used by the ToolbarsManager ToolCustomizer dialog.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]			
        public string CustomizerDescriptionResolved
        {
            get
            {
                // Without an underlying tool the description is an empty string, never null.
                if (this.UnderlyingTool != null)
                {
                    return this.UnderlyingTool.SharedProps.CustomizerDescription;
                }
                return string.Empty;
            }

        }
		#endregion CustomizerDecriptionResolved

        #region DisplayStyleResolved
        /// <summary>
        /// Gets the display style as used by the UI element.
        /// </summary>
		/// <value>The display style for the UI element.</value>
        /// <seealso cref="SharedProps.DisplayStyle"/>
        /// <seealso cref="InstanceProps.DisplayStyle"/>
		/// <seealso cref="ToolDisplayStyle"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]		
        public ToolDisplayStyle DisplayStyleResolved
        {
            get
            {
                // The same precedence applies as for the caption: customized value, then instance
                // props, then shared props. Only after those does the owner supply a display
                // style.
                if (this.ShouldSerializeCustomizedDisplayStyle(true))
                {
                    return this.CustomizedDisplayStyle;
                }

                ToolBase underlyingTool = this.UnderlyingTool;

                if (underlyingTool != null && underlyingTool.instanceProps != null &&
                    underlyingTool.instanceProps.ShouldSerializeDisplayStyle())
                {
                    return underlyingTool.instanceProps.DisplayStyle;
                }

                if (underlyingTool != null && underlyingTool.SharedProps.ShouldSerializeDisplayStyle())
                {
                    return underlyingTool.SharedProps.DisplayStyle;
                }

                // The owner fallback runs only when an underlying tool exists. A toolbar owner
                // supplies its own resolved style, while a popup menu or an application menu area
                // supplies the style from its resolved settings.
                if (underlyingTool != null)
                {
                    object owner = this.OwnerInternal;
                    if (owner is UltraToolbarBase)
                    {
                        UltraToolbarBase ownerBase = (UltraToolbarBase)owner;
                        return ownerBase.ToolDisplayStyleResolved;
                    }

					if (owner is PopupMenuTool)
					{
						PopupMenuTool ownerMenuTool = (PopupMenuTool)owner;
						return ownerMenuTool.SettingsResolved.ToolDisplayStyleResolved;
					}

					ApplicationMenuAreaBase appMenuAreaBase = underlyingTool.OwningApplicationMenuAreaBase;
					if (appMenuAreaBase != null)
					{
						return appMenuAreaBase.SettingsResolved.ToolDisplayStyleResolved;
					}
                }

                // Reached when there is no underlying tool, or when no owner supplies a style.
                return ToolDisplayStyle.DefaultForToolType;

            }

        }
		#endregion DisplayStyleResolved

		#region DefaultSize

		/// <summary>
		/// Returns the default Size of the tool.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual System.Drawing.Size DefaultSize
		{
			// With touch metrics enabled, the manager's small touch image size is returned;
			// otherwise the size is a fixed 16 by 16.
			get 
			{ 
				// If touch metrics are enabled, return the touch image size.
				UltraToolbarsManager manager = this.ToolbarsManager;
				if (manager != null)
				{
					if (manager.TouchMetricsEnabledResolved)
						return manager.ImageSizeTouchSmall;
				}
				return new Size(16, 16);
			}
		}

		#endregion //DefaultSize

        #region EnabledResolved

        /// <summary>
        /// Returns a bool indicating whether the ToolBase is actually enabled.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]			
        public bool EnabledResolved
        {
            get
            {
				// A tool without an underlying tool is always disabled.
				ToolBase underlyingTool = this.UnderlyingTool;

                if (null == underlyingTool)
                {
                    return false;
                }

				// The SystemActionTool needs to be treated differently, since it's always created
				// on demand.
				SystemActionTool systemActionInstance = this as SystemActionTool;
				if (null != systemActionInstance)
					return systemActionInstance.Enabled;

                UltraToolbarsManager mgr = this.ToolbarsManager;

                // Under Office 2007 resolution, a tool whose items are all disabled is reported
                // disabled. So is a ribbon group tool hidden by MDI merge, unless it is always
                // hidden by MDI merge.
                if (null != mgr && mgr.EnforceOffice2007Resolution)
                {
                    if (this.ContainsAllDisabledItems)
                    {
                        return false;
                    }

                    if (this.OwnerIsRibbonGroup && this.IsHiddenByMdiMerge && !this.AlwaysHiddenByMdiMerge)
                    {
                        return false;
                    }
                }

				// While customizing at runtime the tool is treated as enabled, unless the
				// quick customizer is the customize dialog.
				bool treatAsEnabled = null != mgr && !mgr.IsDesignMode && mgr.Customizing && !(mgr.CustomizeDialog is Infragistics.Win.UltraWinToolbars.Design.QuickToolCustomizer);

                if (false == treatAsEnabled && false == underlyingTool.SharedProps.Enabled )
                {
                    return false;
                }

                // Outside design mode, a control container with no control attached is disabled.
                // PopupColorPickerTool is excepted.
                if (this.IsControlContainer && null != mgr && false == mgr.IsDesignMode &&
                    false == this.UnderlyingTool is PopupColorPickerTool && null == this.Control)
                {
                    return false;
                }


                // The remaining checks run only while the manager is enabled. If it is not, the
                // method falls through to true.
                if (null != mgr && mgr.Enabled)
                {
                    // IsVisible(true, false) is called only for ribbon group tools under Office
                    // 2007 resolution; an invisible tool there counts as disabled.
                    if (this.OwnerIsRibbonGroup && mgr.EnforceOffice2007Resolution &&
						false == this.IsVisible(true, false))
                    {
                        return false;
                    }

                    if (this.Owner is QuickAccessToolbar || this is RibbonPinButtonTool )
                    {
                        if (false == mgr.IsDesignMode)
                        {
                            Ribbon ribbon = mgr.Ribbon;

                            // At runtime, quick access toolbar tools and the pin button are
                            // disabled while an open 2010 application menu has DisableQAT set.
                            if ( ribbon != null && ribbon.FileMenuStyleResolved == FileMenuStyle.ApplicationMenu2010 &&
                                ribbon.HasApplicationMenu2010 && ribbon.ApplicationMenu2010.DisableQAT &&
                                ribbon.ApplicationMenu2010.IsOpen )
                            {
                                return false;
                            }
                        }
                    }

                    // With the Office 2010 style, a pin button on a tab item toolbar is disabled
                    // while either application menu is open. This branch reads mgr.Ribbon without
                    // a null check.
                    if( this is RibbonPinButtonTool &&
                        this.Owner is RibbonTabItemToolbar && mgr.StyleResolved == ToolbarStyle.Office2010 )
                    {
                        UltraWinToolbars.Ribbon ribbon = mgr.Ribbon;
                        
                        if ( ( ribbon.HasApplicationMenu2010 && ribbon.ApplicationMenu2010.IsOpen )
                            || ( ribbon.HasApplicationMenu && ribbon.ApplicationMenu.IsOpen ) )
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
        }

        #endregion //EnabledResolved

		#region ForceApplyResources

		/// <summary>
		/// Names the sub-objects of the tool to which the designer applies localized resources; the designer code sets it, and it changes nothing at run time.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue("")]
		public string ForceApplyResources
		{
			get { return this.forceApplyResources; }
			set { this.forceApplyResources = value == null ? string.Empty : value; }
		}

		private string forceApplyResources = string.Empty;

		#endregion ForceApplyResources

		#region Height  

		/// <summary>
		/// Returns the height of the tool.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int Height
		{
			get 
			{ 
				return this.CalculateHeightResolved(true);
			}
		}

		#endregion //Height  

		#region Index

		/// <summary>
		/// This property returns the index of this tool in its ParentCollection collection. If this tool is not contained by the ToolsCollection collection this property will return -1.
		/// </summary>
		/// <value>
		/// An integer containing this tool's index in its ParentCollection collection, or -1 if this tool is not contained by the ToolsCollection collection.
		/// </value>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[MergableProperty(false)]
		public int Index
		{
			get
			{
				if ( this.parentCollection != null )
				{
					// The cached index is trusted only if it is in range and still refers to this
					// tool. Otherwise it is looked up again with IndexOf, which may store -1 if
					// the tool is no longer found.
					if ( this.index >= 0 && this.index < this.parentCollection.Count &&
						this == this.parentCollection.GetItem( this.index ) )
						return this.index;

					// there was a full list change (such as needed for drag/drop sorting
					// that caused the internal index to be invalidated so recalc it
					this.index = this.parentCollection.IndexOf( this );
					return this.index;
				}
				// A tool that is in no collection reports -1.
				return -1;
			}
		}
		#endregion //Index

        #region InstanceProps

        /// <summary>
        /// Gets the instance properties.
        /// </summary>
		/// <remarks>
		/// <p class="body">The <b>InstanceProps</b> property is used to retrieve the <see cref="InstanceProps"/> objectfor a specific <see cref="ToolBase"/>. Setting a property on the <see cref="InstanceProps"/>object for one tool instance will automatically apply the value to all instances of that particular tool. The values for the Visible, IsFirstInGroup and UsedOnMenu properties are specific to the instance, not all instances of the tool.</p>
		/// </remarks>
		/// <seealso cref="SharedProps"/>
        [LocalizedDescription("LD_ToolBase_P_InstanceProps")]
		[LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public InstanceProps	InstanceProps
        {
            get
            {

                // if this is the root tool or a tool in the Tools collection
                // then don't return the InstanceProps object. The editor disallows
                // this behavior anyway but if someone uses code serialization this
                // the following code will take care of that.
				if ( this.IsRootTool && false == ( this.UnderlyingTool is PopupMenuTool ) )
                {
                    if ( this.instanceProps != null )
                        this.instanceProps.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.instanceProps = null;
                    return null;
                }

                // The props are created lazily on first access and hooked to the change handler
                // exactly once.
                if ( instanceProps == null )
                {
                    instanceProps = new InstanceProps( this );
                    instanceProps.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
                }
                return this.instanceProps;
            }
        }

		/// <summary>
		/// Returns true if the <see cref="InstanceProps"/> property should be serialized.
		/// </summary>
		protected bool ShouldSerializeInstanceProps()
		{
			// This check tests "this is PopupMenuTool", while the getter tests UnderlyingTool. The
			// two can differ when the underlying tool is not this tool.
			if ( this.IsRootTool && false == ( this is PopupMenuTool ) )
                return false;

			if (null == this.instanceProps )
				return false;

			// if this is a clone of a non-root tool then don't
			// serialize the common instance props
			if ( this.clonedFromTool != null && this.clonedFromTool.instanceProps == this.instanceProps )
				return false;

			return this.instanceProps.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="InstanceProps"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetInstanceProps()
		{
			// reset the object if it has been created
			if ( null != this.instanceProps )
				this.instanceProps.Reset();

		}

		internal bool HasInstanceProps
		{
			get { return null != this.instanceProps; }
		}

        #endregion InstanceProps

		#region IsActiveTool

		/// <summary>
		/// Determines whether the tool is active or not.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsActiveTool
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManagerInControl;

				if ( null != mgr )
				{
					ToolBase activeTool = mgr.ActiveTool;

					// The tool counts as active when it is the manager's active tool, or when it
					// is that tool's underlying tool.
					if ( null != activeTool )
						return activeTool == this || activeTool.UnderlyingTool == this;

				}

				return false;
			}
			set
			{
				// The setter throws when the tool is not in a control's manager. Setting false
				// clears the manager's active tool, even if some other tool was active.
				if ( null == this.ToolbarsManagerInControl )
					throw new InvalidOperationException(SR.GetString("LE_V2_Exception_43"));

				if ( value )
					this.ToolbarsManager.ActiveTool = this;
				else
					this.ToolbarsManager.ActiveTool = null;
			}
		}
		#endregion //IsActiveTool

		#region IsFirstInGroupResolved
		/// <summary>
		/// Determines whether this tool will be the first in a group of tools when viewed within a toolbar, popup menu or context menu.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsFirstInGroupResolved
		{
			get
			{
				// A task pane header menu never starts a group while the header label is shown in
				// the toolbar.
				if ( this is TaskPaneToolbarMenuTool && 
					this.OwningToolbarInternal != null && 
					this.OwningToolbarInternal.OwningTaskPaneToolbar != null &&
					this.OwningToolbarInternal.OwningTaskPaneToolbar.ShowHeaderLabelInToolbar )
					return false;

                if (this.ShouldSerializeCustomizedIsFirstInGroup(true))
                {
                    // CustomizedIsFirstInGroup is compared with True only, so any other customized
                    // value resolves to false.
                    return (this.CustomizedIsFirstInGroup == DefaultableBoolean.True) ? true : false;
                }

				if (null != this.instanceProps)
					return this.instanceProps.IsFirstInGroup;

				return this.DefaultIsFirstInGroup;
			}
		}
		#endregion //IsFirstInGroupResolved

		#region IsPopularCommand

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsPopularCommand
		{
			get
			{
				// The field is read directly, so a tool without shared props is reported as not
				// popular and no props object is created.
				SharedProps sharedToUse = this.sharedProps;

				if (null == sharedToUse)
					return false;

				return sharedToUse.PopularCommand;
			}
		}

		#endregion //IsPopularCommand

		#region IsRootTool

		#region IsRootTool

		/// <summary>
		/// Returns true if this tool represents a root tool , in the <see cref="UltraToolbarsManager.Tools"/> collection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsRootTool
		{
			get
			{
				return this.ParentCollectionOwner is UltraToolbarsManager;
			}
		}

		#endregion IsRootTool

		#endregion // IsRootTool

		#region IsStockItem
		/// <summary>
		/// Indicates whether the tool was a built-in tool created by the manager at design time.
		/// </summary>
		/// <remarks>
		/// <p class="body">This is not a user settable property and it is marked as Browsable(false) so it won't be displayed in the Properties grid or the tool's Editor.</p>
		/// </remarks>
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsStockItem
		{
			get { return this.isStockItem; }
			set { this.isStockItem = value; }
		}
		#endregion IsStockItem
        
        #region IsVisibleInCustomizer

        /// <summary>
        /// Used by the ToolbarsManager.ToolCustomizer dialog (read-only).
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
        public bool IsVisibleInCustomizer
        {
            get
            {
                // ShowInCustomizer is honoured only once it has been explicitly initialized;
                // before that the type default applies.
                if ( this.sharedProps != null &&
                     this.sharedProps.IsShowInCustomizerInitialized )
                    return this.sharedProps.ShowInCustomizer;

                return this.DefaultShowInCustomizer;
            }
        }

        #endregion IsVisibleInCustomizer

        #region Key

        /// <summary>
        /// Used to get or set the key that uniquely identifies the tool within its parent collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">The default value of the key is unique within its parent collection.</p>
		/// </remarks>
		[LocalizedDescription("LD_ToolBase_P_Key")]
        [LocalizedCategory("LC_Data")]
		[MergableProperty(false)]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
                // Keys may not be null or empty, and they can be changed only in design mode or
                // when the tool has no manager.
                if (ToolbarsManagerUtilities.IsNullOrEmpty(value))
					throw new ArgumentNullException(SR.GetString("LE_V2_Exception_64"));

                UltraToolbarsManager mgr = this.ToolbarsManager;

				if ( mgr != null && false == mgr.IsDesignMode )
					throw new NotSupportedException(SR.GetString("LE_V2_Exception_54"));

				// only act if its different
				if ( false == this.Key.Equals( value ) )
				{
					VerifyCanBeModified();

					ToolBase rootTool = this.SharedProps.RootTool;

					// Keyed toolbars with root tools must have unique keys to avoid
					// conflict. Besides, we can't be associated with 2 root tools
					// whose keys match.
					//
					if ( rootTool != null && mgr != null)
						mgr.Tools.ValidateKeyChange( rootTool, value );

					// call the base class to update the key
					base.Key = value;

					// Since we don't care about instance keys because both key and shared props exist above it,
					// set all of the instance's keys the same as the root instance. Once you're mapped to a root
					// tool, the instance keys are ignored!
					//
					if ( rootTool != null )
					{
						// not the root, update its key
						if ( !this.IsRootTool )
							rootTool.InternalSetKey( value );

						foreach ( ToolBase tool2 in this.SharedProps.ToolInstances )
							tool2.InternalSetKey( value );
					}

					// send a prop change notification in case something relies on the Key property
					base.NotifyPropChange( PropertyIds.Key );
				}
			}
		}

		#region ShouldSerializeKey

		/// <summary>
		/// Returns false to prevent the handling of the tool key by base classes.
        /// </summary>
		public override bool ShouldSerializeKey()
        {
			// Tool keys are not serialized through the base mechanism.
			return false;
        }

		#endregion ShouldSerializeKey

		#endregion Key

		#region KeyTipResolved

		/// <summary>
		/// Gets the key tip as used by the UI element.
		/// </summary>
		/// <value>The key tip as used by the UI element.</value>
		/// <seealso cref="SharedProps.KeyTip"/>
		/// <seealso cref="InstanceProps.KeyTip"/>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string KeyTipResolved
		{
			get
			{
				// The shared key tip takes precedence whenever it is non-null, even if it is
				// empty. Reading InstanceProps here may drop a root tool's instance props, because
				// of the getter above.
				if ( this.SharedProps.KeyTip != null )
					return this.SharedProps.KeyTip;

				if ( this.InstanceProps != null )
					return this.InstanceProps.KeyTip;

				return null;
			}
		}
		#endregion KeyTipResolved

        #region MaxWidthResolved

        /// <summary>
        /// Returns the maximum width of the tool as determined by the tool.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]			
        public int MaxWidthResolved
        {
            get
            {
                // Instance max width wins over shared max width. Zero is returned when neither is
                // set.
                if (this.UnderlyingTool != null && this.UnderlyingTool.instanceProps != null
                    && this.UnderlyingTool.instanceProps.ShouldSerializeMaxWidth())
                {
                    return this.UnderlyingTool.instanceProps.MaxWidth;
                }

                if (this.UnderlyingTool != null && this.UnderlyingTool.SharedProps.ShouldSerializeMaxWidth())
                {
                    return this.UnderlyingTool.SharedProps.MaxWidth;
                }

                return 0;
            }

        }
		#endregion MaxWidthResolved

		#region MinimumSize

		/// <summary>
		/// Returns the size of the tool's shape at the tool's most compact.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Some tools will be resized automatically only in extenuating circumstances, such as if
		/// the window size is dramatically decreased. This property returns the size to which the
		/// tool shape will be resized in such circumstances.
		/// </p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable(false) ] // This should not be serialized.
		public virtual System.Drawing.Size MinimumSize
		{
			get
			{
				return new System.Drawing.Size( 16, 16 );
			}
		}
		#endregion MinimumSize

		#region MinWidthResolved

		/// <summary>
		/// Returns the minimum width of the tool as determined by the tool.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]			
		public int MinWidthResolved
		{
			get
			{				
				ToolBase tool = this.UnderlyingTool;

				// Instance min width wins over shared min width. Otherwise the width of
				// MinimumSize is used, 16 in this class.
				if (tool != null && tool.instanceProps != null && tool.instanceProps.ShouldSerializeMinWidth())
				{
					return tool.instanceProps.MinWidth;
				}

				if ( tool != null && tool.SharedProps.ShouldSerializeMinWidth() )
				{
					return tool.SharedProps.MinWidth;
				}

				// Default to the derived tools minimum size.
				return this.MinimumSize.Width;
			}
		
		}
		#endregion MinWidthResolved
        
        #region Owner

        /// <summary>
        /// Returns the object that owns this tool.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property will return one of the following objects:</p>
		/// <ul class="body">
		/// <li>an <see cref="UltraToolbarsManager"/> object for a tool contained by the Tools collection.</li>
		/// <li>an <see cref="UltraToolbar"/> object for a tool contained by the Toolbars collection.</li>
		/// <li>a <see cref="PopupMenuTool"/> object for a tool contained by the Tools collection of a <see cref="PopupMenuTool"/> object.</li>
		/// <li>a <see cref="RibbonGroup"/> object for a tool contained by the Tools collection of a <see cref="RibbonGroup"/> object.</li>
		/// <li>an <see cref="ApplicationMenuArea"/> object for a tool contained by the ApplicationMenu's Tools collection.</li>
		/// <li><b>null (Nothing in Visual Basic)</b> for a tool that has not been added to a collection, such as the tools returned by the <see cref="UltraToolbarsManager.Tools"/> collection's Add method.</li>
		/// </ul>
		/// <p class="body">The Owner property will indicate where the child tool is owned.</p>
		/// <p class="body">Use the following read-only properties to typecast the Owner property appropriately:</p>
        /// 
        /// <ul class="body">
        /// <li><see cref="OwnerIsApplicationMenuArea"/></li>
        /// <li><see cref="OwnerIsMenu"/></li>
        /// <li><see cref="OwnerIsApplicationMenu2010NavigationMenu"/></li>
        /// <li><see cref="OwnerIsApplicationMenu2010ContentArea"/></li>
        /// <li><see cref="OwnerIsNavigationToolbar"/></li>
        /// <li><see cref="OwnerIsNull"/></li>
        /// <li><see cref="OwnerIsRibbonGroup"/></li>
        /// <li><see cref="OwnerIsToolbar"/></li>
		/// <li><see cref="OwnerIsToolbarsManager"/></li>
		/// <li><see cref="OwningApplicationMenuArea"/></li>
        /// <li><see cref="OwningApplicationMenu2010NavigationMenu"/></li>
        /// <li><see cref="OwningMenu"/></li>
        /// <li><see cref="OwningNavigationToolbar"/></li>
        /// <li><see cref="OwningRibbonGroup"/></li>
        /// <li><see cref="OwningToolbar"/></li>
        /// <li><see cref="OwningToolbarBase"/></li>
        /// </ul>
        /// </remarks>
        /// <seealso cref="ParentCollection"/>
        [Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public object Owner
		{
			get
			{
                // A tool attached to a parent tool reports the owner of that parent tool.
                //
                if ( null != this.attachedParentTool )
                {
                    return this.attachedParentTool.Owner;
                }

                object owner = this.ParentCollectionOwner;

                if ( null != owner )
					return owner;

				// Return the actual owner, even if the tool has not been added
				// to the collection.
				// 
				SystemActionTool systemActionTool = this as SystemActionTool;

				if (null != systemActionTool)
					return systemActionTool.ActualOwner;

				// The automatically created pin button and system menu tools also
				// keep track of their actual owner.
				RibbonPinButtonTool ribbonPinButtonTool = this as RibbonPinButtonTool;
				if ( ribbonPinButtonTool != null )
					return ribbonPinButtonTool.ActualOwner;

				SystemMenuTool systemMenuTool = this as SystemMenuTool;
				if ( systemMenuTool != null )
					return systemMenuTool.ActualOwner;

				return null;
			}
		}

        #region OwnerIs*

        /// <summary>
        /// Indicates the whether the <see cref="Owner"/> of the tool is an <see cref="ApplicationMenuArea"/> or not.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OwnerIsApplicationMenuArea
        {
            get { return this.Owner is ApplicationMenuArea; }
        }

        /// <summary>
        /// Indicates whether the type of the underlying <see cref="Owner"/> is an ApplicationMenuAreaBase object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OwnerIsApplicationMenuAreaBase
        {
            get { return this.Owner is ApplicationMenuAreaBase; }
        }

        /// <summary>
        /// Indicates whether the underlying <see cref="Owner"/> is a <see cref="PopupMenuTool"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OwnerIsMenu
        {
            get { return this.Owner is PopupMenuTool; }
        }

        /// <summary>
        /// Indicates whether the underlying <see cref="Owner"/> is a <see cref="NavigationMenu"/> which represents the backstage of the 2010 style File Menu.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OwnerIsApplicationMenu2010NavigationMenu
        {
            get { return this.Owner is NavigationMenu; }
        }

        /// <summary>
        /// Indicates whether the underlying <see cref="Owner"/> is a menu shown on the backstage.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OwnerIsApplicationMenu2010ContentArea
        {
            get
            {
                return this.OwnerIsMenuInternal && this.IsOnBackStage;
            }
        }

        /// <summary>
        /// Indicates whether the underlying <see cref="Owner"/> is a <see cref="NavigationToolbar"/> found on the navigation area of the backstage
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool OwnerIsNavigationToolbar
        {
            get { return Owner is NavigationToolbar; }
        }

        /// <summary>
        /// Indicates whether there are no owners.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool OwnerIsNull
        {
            get { return Owner == null; }
        }

        /// <summary>
        /// Indicates whether the underlying <see cref="Owner"/> is a <see cref="RibbonGroup"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OwnerIsRibbonGroup
        {
            get{ return this.Owner is RibbonGroup; }
        }

        /// <summary>
        /// Indicates whether the type of the underlying <see cref="Owner"/> is an  <see cref="UltraToolbar"/> .
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool OwnerIsToolbar
        {
            get
            {
                return this.Owner is UltraToolbar;
            }
        }

        /// <summary>
        /// Indicates whether the type of the underlying <see cref="Owner"/> is an  <see cref="UltraToolbarBase"/>.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public bool OwnerIsToolbarBase
        {
            get
            {
                return this.Owner is UltraToolbarBase;
            }
        }

        /// <summary>
        /// Indicates whether the type of the underlying <see cref="Owner"/> is an UltraToolbarsManager.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool OwnerIsToolbarsManager
        {
            get { return this.Owner is UltraToolbarsManager; }
        }

        #endregion // OwnerIs*

        #region OwningApplicationMenuArea

        /// <summary>
        /// Returns the <see cref="ApplicationMenuArea"/> object that owns this tool.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public ApplicationMenuArea OwningApplicationMenuArea
        {
            get { return this.Owner as ApplicationMenuArea; }
        }

        #endregion // OwningApplicationMenuArea

        #region OwningApplicationMenuAreaBase

        /// <summary>
        /// Returns the underlying <see cref="Owner"/> as an <see cref="ApplicationMenuAreaBase"/> object, or null if the underlying <see cref="Owner"/> is not an <see cref="ApplicationMenuAreaBase"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ApplicationMenuAreaBase OwningApplicationMenuAreaBase
        {
            get
            {
                return Owner as ApplicationMenuAreaBase;
            }
        }

        #endregion // OwningApplicationMenuAreaBase

        #region OwningMenu

        /// <summary>
        /// If the tool is a child of the Tools collection of a <see cref="PopupMenuTool"/>, this property will contain a reference to the parent <see cref="PopupMenuTool"/> object; otherwise it will be null.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PopupMenuTool OwningMenu
        {
            get { return Owner as PopupMenuTool; }
        }
        #endregion OwningMenu

        #region OwningApplicationMenu2010NavigationMenu

        /// <summary>
        /// Returns the underlying <see cref="Owner"/> as a <see cref="NavigationMenu"/> object, or null if the underlying <see cref="Owner"/> is not a <see cref="NavigationMenu"/> .
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public NavigationMenu OwningApplicationMenu2010NavigationMenu
        {
            get { return Owner as NavigationMenu; }
        }

        #endregion // OwningApplicationMenu2010NavigationMenu

        #region OwningNavigationToolbar

        /// <summary>
        /// Returns the underlying <see cref="Owner"/> as a <see cref="NavigationToolbar"/> object, or null if the underlying <see cref="Owner"/> is not a <see cref="NavigationToolbar"/> .
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public NavigationToolbar OwningNavigationToolbar
        {
            get { return Owner as NavigationToolbar; }
        }

        #endregion // OwningNavigationToolbar
        
        #region OwningRibbonGroup

        /// <summary>
        /// Returns the underlying <see cref="Owner"/> as a <see cref="RibbonGroup"/> object, or null if the underlying <see cref="Owner"/> is not a <see cref="RibbonGroup"/> .
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonGroup OwningRibbonGroup
        {
            get { return this.Owner as RibbonGroup; }
        }

        #endregion OwningRibbonGroup
        
        #region OwningToolbar

        /// <summary>
        /// Returns the underlying <see cref="Owner"/> as an <see cref="UltraToolbar"/> object, or null if the underlying <see cref="Owner"/> is not an <see cref="UltraToolbar"/>.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public UltraToolbar OwningToolbar
        {
            get
            {
                return Owner as UltraToolbar;
            }
        }

        #endregion OwningToolbar

        #region OwningToolbarBase

        /// <summary>
        /// Returns the underlying <see cref="Owner"/> as an <see cref="UltraToolbarBase"/> object, or null if the underlying <see cref="Owner"/> is not an <see cref="UltraToolbarBase"/>.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public UltraToolbarBase OwningToolbarBase
        {
            get
            {
                return Owner as UltraToolbarBase;
            }
        }

        #endregion OwningToolbarBase
        #endregion Owner

        #region ParentCollection

        /// <summary>
        /// An instance of the <see cref="ToolsCollectionBase"/> class containing this tool.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property provides access to the <b>Tools</b> collection that contains the tool. In addition, there are two additional properties that both return a reference to the collection that ultimately contains this tool, the <see cref="SharedProps" >Shared Properties Object</see> property and the <see cref="Owner"/> property.</p>
        /// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ToolsCollectionBase	ParentCollection
		{
			get { return this.parentCollection; }
		}
		#endregion ParentCollection

		#region RecentlyUsedResolved

		/// <summary>
		/// Returns true if this tool is a recently used.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool RecentlyUsedResolved
		{
			get
			{
                if ( this.ShouldSerializeCustomizedRecentlyUsed( true )  )
				{
                    return (this.CustomizedRecentlyUsed == DefaultableBoolean.True) ? true : false;
				}

				// Without a customization, a tool counts as recently used when it has no
				// underlying tool or no instance props, when it is flagged RecentlyUsed, or when
				// it has been clicked at least once.
				return this.UnderlyingTool == null || this.UnderlyingTool.instanceProps == null ||
					this.UnderlyingTool.instanceProps.RecentlyUsed || this.UnderlyingTool.ClickCount > 0;
			}

		}
		#endregion //RecentlyUsedResolved

		#region Ribbon support

		#region RibbonCustomizedLargeImage

		/// <summary>
		/// Returns or sets the custom image for this <see cref="ToolBase"></see>, which is output when writing this tool's
		/// data as part of a ribbon upgrade.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object RibbonCustomizedLargeImage
		{
			get
			{
				return this.ribbonCustomizedLargeImage;
			}

			set
			{
				// The image setters compare by reference. A change bumps the shared metrics
				// version, while the size and visibility setters call DirtyMetrics instead.
				if (value != this.ribbonCustomizedLargeImage)
				{
					this.ribbonCustomizedLargeImage = value;
					this.SharedProps.BumpMetricsVersion();
				}
			}
		}

		internal bool ShouldSerializeRibbonCustomizedLargeImage()
		{
			return this.RibbonCustomizedLargeImage != null;
		}

		#endregion //RibbonCustomizedLargeImage

		#region RibbonCustomizedMinimumSize

		/// <summary>
		/// Returns or sets the smallest size to which to resize this <see cref="ToolBase"></see>, which is output when writing this tool's
		/// data as part of a ribbon upgrade.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RibbonToolSize RibbonCustomizedMinimumSize
		{
			get
			{
				return this.ribbonCustomizedMinimumSize;
			}

			set
			{
                // Undefined enum values are rejected before any state changes.
                if (!Enum.IsDefined(typeof(RibbonToolSize), value))
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(RibbonToolSize));
                }

				if (value != this.ribbonCustomizedMinimumSize)
				{
					this.ribbonCustomizedMinimumSize = value;
					this.DirtyMetrics();
				}
			}
		}

		internal bool ShouldSerializeRibbonCustomizedMinimumSize()
		{
			// A value is serialized only when it differs from the enum default.
			return this.RibbonCustomizedMinimumSize != default(RibbonToolSize);
		}

		#endregion //RibbonCustomizedMinimumSize

		#region RibbonCustomizedPreferredSize

		/// <summary>
		/// The preferred size for this <see cref="ToolBase"></see>, which is output when writing this tool's
		/// data as part of a ribbon upgrade.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RibbonToolSize RibbonCustomizedPreferredSize
		{
			get
			{
				return this.ribbonCustomizedPreferredSize;
			}

			set
			{
                if (!Enum.IsDefined(typeof(RibbonToolSize), value))
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(RibbonToolSize));
                }

				if (value != this.ribbonCustomizedPreferredSize)
				{
					this.ribbonCustomizedPreferredSize = value;
					this.DirtyMetrics();
				}
			}
		}

		internal bool ShouldSerializeRibbonCustomizedPreferredSize()
		{
			return this.RibbonCustomizedPreferredSize != default(RibbonToolSize);
		}

		#endregion //RibbonCustomizedPreferredSize

		#region RibbonCustomizedSmallImage

		/// <summary>
		/// Returns or sets the custom image for this <see cref="ToolBase"></see>, which is output when writing this tool's
		/// data as part of a ribbon upgrade.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object RibbonCustomizedSmallImage
		{
			get
			{
				return this.ribbonCustomizedSmallImage;
			}

			set
			{
				if (value != this.ribbonCustomizedSmallImage)
				{
					this.ribbonCustomizedSmallImage = value;
					this.SharedProps.BumpMetricsVersion();
				}
			}
		}

		internal bool ShouldSerializeRibbonCustomizedSmallImage()
		{
			return this.RibbonCustomizedSmallImage != null;
		}

		#endregion //RibbonCustomizedSmallImage

        #region RibbonCustomizedVisibility

		/// <summary>
		/// Returns or sets this visibility as output when writing this <see cref="ToolBase"></see>'s
		/// data as part of a ribbon upgrade.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[EditorBrowsable(EditorBrowsableState.Never)]
        public DefaultableBoolean RibbonCustomizedVisibility
        {
            get
            {
                return this.ribbonCustomizedVisibility;
            }

            set
            {
                if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
                {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));
                }

                if (value != this.ribbonCustomizedVisibility)
                {
                    ribbonCustomizedVisibility = value;
                    this.DirtyMetrics();
                }
            }
        }

		internal bool ShouldSerializeRibbonCustomizedVisibility()
		{
			return this.RibbonCustomizedVisibility != default(DefaultableBoolean);
		}

		#endregion //RibbonCustomizedVisibility

		#endregion //Ribbon support

		#region SharedProps

		/// <summary>
        /// Gets the properties shared by this and all other tools of the same key.
        /// </summary>
		/// <seealso cref="InstanceProps"/>
        [LocalizedDescription("LD_ToolBase_P_SharedProps")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public SharedProps SharedProps
        {
            get
            {
                // Shared props are created lazily, subscribed to the change handler, and then
                // OnCreateSharedProps is raised. Subscribing first means changes made during that
                // callback are seen by the handler.
                if ( this.sharedProps == null )
                {
                    this.sharedProps = new SharedProps();

                    this.sharedProps.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);

                    OnCreateSharedProps();
                }
                
                return this.sharedProps;
            }
        }

        /// <summary>
        /// Returns true if the <see cref="SharedProps"/> property should be serialized.
        /// </summary>
        protected bool ShouldSerializeSharedProps()
        {
            // Only root tools serialize their shared props.
            return this.IsRootTool && this.sharedProps != null && this.sharedProps.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="SharedProps"/> property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetSharedProps()
        {
            if ( this.sharedProps != null )
                this.sharedProps.Reset();
        }

        internal bool HasSharedProps
        {
            get { return this.sharedProps != null; }
        }
        #endregion SharedProps

        #region SharedPropsInternal

        /// <summary>
        /// This property is similar to the <see cref="SharedProps"/> but will return null when serializing if the not ShouldSerialize
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SharedProps SharedPropsInternal 
        {
            get 
            {
                // While serializing, null is returned when ShouldSerializeSharedPropsInternal says
                // no, so the designer writes nothing. At every other time this returns
                // SharedProps, creating it if needed.
                if (this.IsSerializing && !this.ShouldSerializeSharedPropsInternal())
                    return null;

                return this.SharedProps; 
            }
        }

        #endregion
    }
}
