using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Security;
using System.Xml.Schema;
using System.Text;
using System.Data;

using Infragistics.Win.Design;
using System.Runtime.InteropServices;
using System.IO;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using System.Drawing.Design;
using Infragistics.Win.UltraWinToolbars.Design;
using System.Runtime.Serialization.Formatters.Soap;
using INotificationBadgeSettingsOwner = Infragistics.Win.Notifications.INotificationBadgeSettingsOwner;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
	/// UltraToolbarsManager component used to manage toolbars on a form
	/// </summary>
	public partial class UltraToolbarsManager : Infragistics.Win.UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent,
        System.ComponentModel.ISupportInitialize, Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner, System.ComponentModel.IExtenderProvider, System.Windows.Forms.IMessageFilter, IImageListProvider, IPopupItemProvider, IToolbarsManager, Infragistics.Shared.Serialization.ICodeDomSerializableEX, IValidatorClient, System.Configuration.IPersistComponentSettings, IHandleUserPreferenceChanged, INotificationBadgeSettingsOwner
#pragma warning disable 0168
#pragma warning restore 0168
	{
        #region Properties

        #region StyleResolved [EditorBrowsable, Browsable, DesignerSerializationVisibility?]

        /// <summary>
        /// The resolved style is cached. It is recomputed only while cachedResolvedStyleDirty is
        /// set, and ResetCachedResolvedStyle sets it again when Style changes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ToolbarStyle StyleResolved
        {
            get
            {
                // Use the cached _resolvedStyle member instead
                if (this.cachedResolvedStyleDirty)
                {
                    object resolved;

                    // A value already held in the style cache wins. The resolution below runs only
                    // when the cache has no value for the Style property.
                    if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.Style, out resolved))
                    {
                        // OfficeXP is the fallback when no MDI parent, parent form, ribbon, frame
                        // style or navigation toolbar decides otherwise.
                        ToolbarStyle resolvedStyle = ToolbarStyle.OfficeXP;

                        // Use the MdiParentToolbarManager if set
                        UltraToolbarsManager mdiParentManager = this.mdiParentManager;

                        // An MDI child manager takes its parent manager's resolved style and skips
                        // the form, ribbon and navigation toolbar checks entirely.
                        if (mdiParentManager != null)
                            resolvedStyle = mdiParentManager.StyleResolved;
                        else
                        {
                            // Check if the parent form has been used to set the style and borderstyle.
                            if (GetParentFormToolbarStyle(ref resolvedStyle))
                            {
                            }
                            else
                                // Check the manager's ribbon and display style resolved for Office2007.
                                if (this.ribbon != null && this.ribbon.VisibleResolved ||
                                    ((this.FormDisplayStyleResolved == FormDisplayStyle.WindowsVistaFrameReplacement ||
                                    this.FormDisplayStyleResolved == FormDisplayStyle.WindowsVistaFullFrame)
                                    ))
                                {
                                    // A visible ribbon, or a Vista frame replacement or full frame
                                    // display style, forces Office2007 as the computed fallback.
                                    resolvedStyle = ToolbarStyle.Office2007;
                                }
                                else
                                    // WindowsVista Theme
                                    if (this.HasNavigationToolbar && this.NavigationToolbar.VisibleResolved)
                                    {
                                        // A visible navigation toolbar is checked only after the
                                        // ribbon and frame tests fail, so Office2007 takes
                                        // precedence over WindowsVista.
                                        resolvedStyle = ToolbarStyle.WindowsVista;
                                    }
                        }

                        if (ToolbarStyle.Office2007 == resolvedStyle && ToolbarStyle.WindowsVista == this.style)
                        {
                            // When the computed fallback is Office2007 but Style is explicitly
                            // WindowsVista, Office2007 is handed to the cache in place of the set
                            // style, so the explicit WindowsVista does not survive.
                            resolved = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.Style, ToolbarStyle.Office2007, ToolbarStyle.Default, resolvedStyle);
                        }
                        else
                        if ( !this.EnforceOffice2007Resolution ||
                            this.style == ToolbarStyle.ScenicRibbon ||
                            this.style == ToolbarStyle.Office2010 ||
                            this.style == ToolbarStyle.Office2013 )
                        {
                            // Without enforced Office2007 resolution, or for the newer styles
                            // listed, the style as set is cached together with the computed
                            // fallback.
                            resolved = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.Style, this.style, ToolbarStyle.Default, resolvedStyle);
                        }
                        else
                        {
                            // Always cache the resolved value.
                            resolved = base.ComponentRole.CachePropertyValue(null, null, new object[] { ToolbarStyle.Default }, ToolbarStyle.Office2007, (int)StyleUtils.CustomProperty.Style);
                        }
                    }

                    // The cast assumes the cache always yields a ToolbarStyle value.
                    ToolbarStyle cachedStyle = (ToolbarStyle)resolved;
                    // The dirty flag is cleared before HookGlowManager runs at the end of this
                    // block. A nested read of StyleResolved during that call therefore returns
                    // cachedResolvedStyle and does not start the resolution again.
                    this.cachedResolvedStyleDirty = false;

                    // Store this before setting the new value.
                    bool styleChanged = this.cachedResolvedStyle != cachedStyle;

                    // styleChanged must be computed before this assignment. Otherwise the
                    // comparison is always false and the glow manager is never re-hooked after a
                    // style change.
                    this.cachedResolvedStyle = cachedStyle;

                    // The WindowsVista style is only kept when shown in a VS2003 style form
                    // without a visible ribbon; otherwise Office2007 styling is used.
                    //
                    if (this.cachedResolvedStyle == ToolbarStyle.WindowsVista)
                    {
                        // WindowsVista is kept only when there is no visible ribbon and the form
                        // display style resolves to VisualStudio2003Frame. For example, a visible
                        // ribbon or a Vista frame replacement turns WindowsVista into Office2007.
                        if (this.ribbon != null && this.ribbon.VisibleResolved || this.FormDisplayStyleResolved != FormDisplayStyle.VisualStudio2003Frame)
                            this.cachedResolvedStyle = ToolbarStyle.Office2007;
                    }

                    // The SkinManager hooks up the GlowManager. When that was called in this method in v8.2, it resulted 
                    // in an inifinite loop. We will just hook it up when we change the Style property. The other cases in 
                    // this method just seem to be the result of calling sub methods which could change the style also.
                    if (styleChanged)
                        this.HookGlowManager();
                }

				// When the cache is not dirty, this returns the last resolved value without
				// touching the form, ribbon or style cache.
				return this.cachedResolvedStyle;
            }
        }

		#endregion //StyleResolved

		#region Style

		/// <summary>
		/// Specifies the toolbar style
		/// </summary>
		/// <remarks>
		/// <para class="body">This property determines the style for how the toolbars, 
		/// menus and command bars are drawn at Runtime.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraToolbarsManager_P_Style")]
		[LocalizedCategory("LC_Appearance")]
        public ToolbarStyle Style
        {
			get { return this.style; }
			set
			{
				if (value != this.style)
				{
					// Validation runs only when the value differs from the current one, so
					// assigning the current style never throws.
					if (!Enum.IsDefined(typeof(ToolbarStyle), value))
						throw new InvalidEnumArgumentException(Shared.SR.GetString("LE_V2_Exception_101"));

                    // While EnforceOffice2007Resolution is on, only Default, ScenicRibbon,
                    // Office2007, WindowsVista, Office2010 and Office2013 are accepted. Any other
                    // style throws instead of being stored.
                    if (this.EnforceOffice2007Resolution && value != ToolbarStyle.Default && value != ToolbarStyle.ScenicRibbon && value != ToolbarStyle.Office2007 && value != ToolbarStyle.WindowsVista && value != ToolbarStyle.Office2013 && value != ToolbarStyle.Office2010)
                        throw new InvalidOperationException(Shared.SR.GetString("ChangeChangeStyleWhenCompatibilityIsEnabled"));

					// The cache is invalidated before the new value is stored, so the next
					// StyleResolved read recomputes from the new style.
					this.ResetCachedResolvedStyle();

					this.style = value;

					// The 2003 menu expand button is released on every style change, so it is
					// rebuilt when next needed.
					if (this.menuExpandButton2003 != null)
					{
						this.menuExpandButton2003.Dispose();
						this.menuExpandButton2003 = null;
					}

					this.NotifyPropChange(PropertyIds.Style);

                    // Form border styles are resynchronized after the style is stored, because
                    // they depend on it.
                    this.SynchronizeToolbarFormBorderStyle();
                    this.SynchronizeFormBorderStyle(false);

                    // Open popups are closed because they were laid out and drawn with the
                    // previous style.
                    this.PopupManager.CloseAllPopups();
				}
			}
		}

		/// <summary>
		/// Returns true if the Style should be persisted in the code.
		/// </summary>
		protected internal bool ShouldSerializeStyle()
		{
			// Default is the unset state, so only a non-default style is written to code.
			return ToolbarStyle.Default != this.style;
		}

		/// <summary>
		/// Resets the the style of the Toolbars Manager.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetStyle()
		{
			this.Style = ToolbarStyle.Default;
		}
		#endregion //Style

		#region Toolbars

		/// <summary>
		/// A collection of toolbars managed by this UltraToolbarsManager.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_P_Toolbars")]
		[LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ToolbarsCollection Toolbars
        {
            get
            {
                // The collection is created on first access and subscribed once, so sub-object
                // changes reach this manager.
                if (this.toolbars == null)
                {
                    this.toolbars = new ToolbarsCollection(this);
					this.toolbars.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.toolbars;
            }
        }

        /// <summary>
        /// Returns true if the Toolbars should be persisted in the code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeToolbars()
        {
            // A collection that was never created, or is empty, is not serialized.
            if (this.toolbars != null && this.toolbars.Count > 0)
				return true;

            return false;
        }

        /// <summary>
        /// Resets the the Toolbars of the Toolbars Manager.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetToolbars()
        {
            if (this.toolbars != null)
            {
                // This was also applicable to runtime when inherited toolbars were cloned. In that
                // case what was happening is it was removing the inherited toolbars and then
                // attempted to clone them again. We should always reset all the toolbars, in 
                // which case the inherited toolbars will end up getting cloned.
                // Moved this inside the DesignMode check.
                //
                
                if (this.DesignMode && this.hasInheritedToolbars)
                {
                    // In design mode with inherited toolbars, only non-inherited toolbars are
                    // removed. The inherited ones stay in the collection.
                    for (int i = 0; i < this.toolbars.Count; i++)
                    {
                        if (this.toolbars[i].Inherited)
                            continue;

                        this.toolbars.RemoveAt(i);
                        // This compensates for RemoveAt shifting the next toolbar into slot i.
                        // Without it, every other toolbar would be skipped.
                        i--;
                    }
                }
                else
                    this.toolbars.Clear();
            }
        }
		#endregion //Toolbars

		#region ToolbarSettings

		/// <summary>
		/// Collection of toolbar settings.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_P_ToolbarSettings")]
		[LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ToolbarSettings ToolbarSettings
        {
            get
            {
                if (this.toolbarSettings == null)
                {
                    this.toolbarSettings = new ToolbarSettings(this);
					this.toolbarSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.toolbarSettings;
            }
        }

        /// <summary>
        /// Returns true if the ToolbarSettings should be persisted in the code.
        /// </summary>
        protected bool ShouldSerializeToolbarSettings()
        {
            // The first operand goes through the property getter, which creates toolbarSettings.
            // That guarantees the field is non-null when ForceSerialization is read.
            return this.ToolbarSettings.ShouldSerialize() || this.toolbarSettings.ForceSerialization;
        }

		/// <summary>
		/// Resets the ToolbarSettings of the control to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolbarSettings()
        {
			// The existing settings object is reset in place rather than replaced, so its change
			// subscription is kept.
			if (this.toolbarSettings != null)
			{
				this.toolbarSettings.Reset();
			}
        }

		#endregion //ToolbarSettings

        
        #region ToolSortingPrecedence

        /// <summary>
        /// Determines how tools are sorted initially in a toolbar or menu.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbarsManager_P_ToolSortingPrecedence")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(ToolSortingPrecedence.UsageDataBeforePriority)]
		public ToolSortingPrecedence ToolSortingPrecedence
        {
            get { return this.toolSortingPrecedence; }
            set
            {
                if (value != this.toolSortingPrecedence)
                {
                    // Only changed values are validated. Undefined enum values throw before
                    // anything is stored.
                    if (!Enum.IsDefined(typeof(ToolSortingPrecedence), value))
                        throw new InvalidEnumArgumentException(Shared.SR.GetString("LE_V2_Exception_94"));

                    this.toolSortingPrecedence = value;
                    this.NotifyPropChange(PropertyIds.ToolSortingPrecedence);
                }
            }
        }

        #endregion //ToolSortingPrecedence

        #region ToolTipDisplayStyle

        /// <summary>
        /// Determines how tooltip text is displayed for Tools in the UltraToolbarsManager.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbarsManager_P_ToolTipDisplayStyle")]
        [LocalizedCategory("LC_Appearance")]
        public ToolTipDisplayStyle ToolTipDisplayStyle
        {
            get { return this.toolTipDisplayStyle; }
            set
            {
                if (value != this.toolTipDisplayStyle)
                {
                    if (!Enum.IsDefined(typeof(Infragistics.Win.ToolTipDisplayStyle), value))
                        throw new InvalidEnumArgumentException(Shared.SR.GetString("LE_V2_Exception_127"));

                    this.toolTipDisplayStyle = value;
                    this.NotifyPropChange(PropertyIds.ToolTipDisplayStyle);
                }
            }
        }

        /// <summary>
        /// Returns true if the property should be serialized.
        /// </summary>
        protected internal bool ShouldSerializeToolTipDisplayStyle()
        {
            // Formatted is the default, so only other display styles are serialized.
            return this.toolTipDisplayStyle != ToolTipDisplayStyle.Formatted;
        }

        /// <summary>
        /// Resets the ToolTipDisplayStyle to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public void ResetToolTipDisplayStyle()
        {
            this.ToolTipDisplayStyle = ToolTipDisplayStyle.Formatted;
        }

        #endregion //ToolTipDisplayStyle

        #region Tools

        /// <summary>
        /// Returns a collection of Tool objects which are owned by this UltraToolbarsManager.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbarsManager_P_Tools")]
        [LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RootToolsCollection Tools
        {
            get
            {
                if (this.tools == null)
                {
                    this.tools = new RootToolsCollection(this);
					this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.tools;
            }
        }

        /// <summary>
        /// Returns true if the Tools should be persisted in the code.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeTools()
        {
            // A null or empty tools collection is not serialized.
            if (this.tools != null && this.tools.Count > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Resets the the Tools of the Toolbars Manager.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetTools()
        {
            if (this.tools != null)
            {
                // This was also applicable to runtime when inherited toolbars were cloned. In that
                // case what was happening is it was removing the inherited toolbars and then
                // attempted to clone them again. We should always reset all the tools, in 
                // which case the inherited toolbars will end up getting cloned.
                // Moved this inside the DesignMode check.
                //
                
                if (this.DesignMode && this.hasInheritedTools)
                {
                    // In design mode with inherited tools, only non-inherited tools are removed.
                    // Inherited ones are kept.
                    for (int i = 0; i < this.tools.Count; i++)
                    {
                        if (this.tools[i].Inherited)
                            continue;

                        this.tools.RemoveAt(i);
                        // This compensates for RemoveAt shifting the next tool into slot i.
                        // Without it, adjacent non-inherited tools would be skipped.
                        i--;
                    }
                }
                else
                    this.tools.Clear();
            }
        }

        #endregion //Tools

        #region TouchEnabled

        /// <summary>
        /// Determines if touch ui elements are used for user interaction.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbarsManager_P_TouchEnabled")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(Infragistics.Win.DefaultableBoolean.Default)]
        public Infragistics.Win.DefaultableBoolean TouchEnabled
        {
            get { return this.touchEnabled; }
            set
            {
                if (value != this.touchEnabled)
                {
                    // The exception reports the rejected value and the enum type rather than a
                    // localized message.
                    if (!Enum.IsDefined(typeof(Infragistics.Win.DefaultableBoolean), value))
                        throw new InvalidEnumArgumentException("TouchEnabled", (int)value, typeof(Infragistics.Win.DefaultableBoolean));

                    this.touchEnabled = value;
                    this.NotifyPropChange(PropertyIds.TouchEnabled);
                }
            }
        }

        #endregion //TouchEnabled

        #region UseLargeImagesOnMenu

        /// <summary>
        /// Specifies whether to use larger images on the menu by resetting the ImageSize property [See Remarks].
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The setting of this property is only meaningful when no items on the toolbars have their ImageSizes set explicitly; 
        /// otherwise this property is ignored.
        /// </p>
        /// <br /><br /><p class="body"> When UseLargeImagesOnMenu set to true, a Tool on a menu will 
        /// interrogate its owner toolbar manager to find out if the toolbar 
        /// manager has the <see cref="UseLargeImagesOnMenu"/> set to true. If so, Tool's <b>ImageSizeResolved</b> is set to <b>Large</b>.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraToolbarsManager_P_UseLargeImagesOnMenu")]
        [LocalizedCategory("LC_Behavior")]
        public bool UseLargeImagesOnMenu
        {
            get { return this.useLargeImagesOnMenu; }
            set
            {
                if (value != this.useLargeImagesOnMenu)
                {
                    this.useLargeImagesOnMenu = value;
                    // Cached bitmaps are cleared because image sizes on menus change with this
                    // setting.
                    this.ClearBitmapCache(false);
                    this.NotifyPropChange(PropertyIds.UseLargeImagesOnMenu);
                }
            }
        }

        /// <summary>
        /// Returns true if the property should be serialized.
        /// </summary>
        protected bool ShouldSerializeUseLargeImagesOnMenu()
        {
            return this.useLargeImagesOnMenu;
        }

        /// <summary>
        /// Resets the UseLargeImagesOnMenu to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public void ResetUseLargeImagesOnMenu()
        {
            this.UseLargeImagesOnMenu = false;
        }

        #endregion //UseLargeImagesOnMenu

        #region UseLargeImagesOnToolbar

        /// <summary>
        /// Specifies whether to use larger images on the toolbar by resetting the ImageSize property [See Remarks].  
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The setting of this property is only meaningful when no items on the toolbars have their ImageSizes set explicitly; 
        /// otherwise this property is ignored.
        /// </p>
        /// <br /><br /><p class="body"> When UseLargeImagesOnToolbar set to true, a Tool  
        /// will interrogate its owner toolbar manager to find out if the toolbar 
        /// manager has the <see cref="UseLargeImagesOnToolbar"/> set to true. If so, the Tool's <b>ImageSizeResolved</b> is set to <b>Large</b>.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraToolbarsManager_P_UseLargeImagesOnToolbar")]
        [LocalizedCategory("LC_Behavior")]
        public bool UseLargeImagesOnToolbar
        {
            get { return this.useLargeImagesOnToolbar; }
            set
            {
                if (value != this.useLargeImagesOnToolbar)
                {
                    this.useLargeImagesOnToolbar = value;
                    // Cached bitmaps are cleared because toolbar image sizes change with this
                    // setting.
                    this.ClearBitmapCache(false);
                    this.NotifyPropChange(PropertyIds.UseLargeImagesOnToolbar);
                }
            }
        }

        /// <summary>
        /// Returns true if the property should be serialized.
        /// </summary>
        protected bool ShouldSerializeUseLargeImagesOnToolbar()
        {
            return this.useLargeImagesOnToolbar;
        }

        /// <summary>
        /// Resets the UseLargeImagesOnToolbar to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public void ResetUseLargeImagesOnToolbar()
        {
            this.UseLargeImagesOnToolbar = false;
        }

        #endregion //UseLargeImagesOnToolbar

        #region VerticalToolbarGrabHandleAppearance

        /// <summary>
		/// Returns or sets the appearance that will be used by Vertical toolbars grab handles.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_P_VerticalToolbarGrabHandleAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public Infragistics.Win.AppearanceBase VerticalToolbarGrabHandleAppearance
		{
			get
			{
				// The holder is created lazily on first read, and its change event is subscribed
				// once at creation.
				if ( null == this.verticalToolbarGrabHandleAppearanceHolder )
				{
					this.verticalToolbarGrabHandleAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.verticalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The holder is re-associated with this manager on every read, not only at
				// creation.
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.verticalToolbarGrabHandleAppearanceHolder, this );

				return this.verticalToolbarGrabHandleAppearanceHolder.Appearance;
			}
			set
			{
				// The assignment proceeds when there is no holder yet, the holder has no
				// appearance, or the value differs. Assigning the same appearance again therefore
				// raises no notification.
				if ( null == this.verticalToolbarGrabHandleAppearanceHolder || 
					 ! this.verticalToolbarGrabHandleAppearanceHolder.HasAppearance || value != this.verticalToolbarGrabHandleAppearanceHolder.Appearance )
				{
					if ( null == this.verticalToolbarGrabHandleAppearanceHolder )
					{
						this.verticalToolbarGrabHandleAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.verticalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.verticalToolbarGrabHandleAppearanceHolder, this );

					this.verticalToolbarGrabHandleAppearanceHolder.Appearance = value;
					this.NotifyPropChange(PropertyIds.VerticalToolbarGrabHandleAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if its Vertical toolbars grab handle appearance has been set and needs to be serialized.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasVerticalToolbarGrabHandleAppearance
		{
			// This is false when the holder was never created, so reading it does not allocate the
			// holder the way the appearance getter does.
			get { return null != this.verticalToolbarGrabHandleAppearanceHolder && this.verticalToolbarGrabHandleAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// This method determines whether the Vertical toolbars grab handle appearancee property should be persisted.
		/// </summary>
		protected bool ShouldSerializeVerticalToolbarGrabHandleAppearance()
		{
            return this.HasVerticalToolbarGrabHandleAppearance &&
				   this.verticalToolbarGrabHandleAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the verical toolbars grab handle appearance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVerticalToolbarGrabHandleAppearance()
		{
			// Reset and notification happen only when an appearance exists. Otherwise nothing is
			// raised.
			if (this.HasVerticalToolbarGrabHandleAppearance)
			{
				this.verticalToolbarGrabHandleAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.VerticalToolbarGrabHandleAppearance);
			}
		}
		#endregion //VerticalToolbarGrabHandleAppearance

		#region VerticalToolbarGrabHandleHeight

		/// <summary>
		/// Specifies the height of the vertical toolbars grab area.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_P_VerticalToolbarGrabHandleHeight")]
		[LocalizedCategory("LC_Appearance")]
		public int VerticalToolbarGrabHandleHeight
		{
			get { return this.verticalToolbarGrabHandleHeight; }
			set
			{
				if (value != this.verticalToolbarGrabHandleHeight)
				{
					// Negative heights throw. Zero is allowed and is the default value.
					if (value < 0)
						throw new System.ArgumentOutOfRangeException("VerticalToolbarGrabHandleHeight can not be negative");

					this.verticalToolbarGrabHandleHeight = value;
                    this.NotifyPropChange(PropertyIds.VerticalToolbarGrabHandleHeight);
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		protected bool ShouldSerializeVerticalToolbarGrabHandleHeight()
		{
			// Zero is the default and is not serialized.
			return 0 != this.verticalToolbarGrabHandleHeight;
		}

		/// <summary>
		/// Resets the height of the grab area on the vertical toolbars to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetVerticalToolbarGrabHandleHeight( )
		{
			this.VerticalToolbarGrabHandleHeight = 0;
		}

		/// <summary>
		/// Returns the resolved height for the vertical toolbar grab handle.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int VerticalToolbarGrabHandleHeightResolved
		{
			// This resolves with a null argument. The setting itself may be zero while the
			// resolved height is not.
			get { return this.GetResolvedVerticalToolbarGrabHandleHeight(null); }
		}

		#endregion //VerticalToolbarGrabHandleHeight

        #region NotificationBadgeSettings

        /// <summary>
        /// Returns or sets the settings of the notification badge of the Tool, 
        /// which determines how and when the notification badge should be shown 
        /// for the Tool.
        /// </summary>
        [
        LocalizedDescription("LD_UltraToolbarsManager_P_NotificationBadgeSettings"),
        LocalizedCategory("LC_Appearance "),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public ToolNotificationBadgeSettings NotificationBadgeSettings
        {
            get
            {
                if (this.notificationBadgeSettings == null)
                {
                    // Reading the property never returns null. A default settings object is
                    // created and subscribed on first access.
                    this.notificationBadgeSettings = new ToolNotificationBadgeSettings();
                    this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.notificationBadgeSettings;
            }
            set
            {
                if (this.notificationBadgeSettings != value)
                {
                    // The old settings object is unsubscribed before it is replaced, so its later
                    // changes no longer notify this manager.
                    if (this.notificationBadgeSettings != null)
                        this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                    this.notificationBadgeSettings = value;

                    // Null is allowed here. The getter then creates a fresh default object on the
                    // next read.
                    if (this.notificationBadgeSettings != null)
                        this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                    this.NotifyPropChange( PropertyIds.NotificationBadgeSettings );
                }
            }
        }

        /// <summary>
        /// Returns true if the property should be serialized.
        /// </summary>
        protected bool ShouldSerializeNotificationBadgeSettings()
        {
            // Only a created settings object with non-default values is serialized.
            return this.notificationBadgeSettings != null &&
                this.notificationBadgeSettings.ShouldSerialize();
        }

        /// <summary>
        /// Resets the NotificationBadgeSettings to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNotificationBadgeSettings()
        {
            // Setting null discards the current object. The next read builds a new default one.
            this.NotificationBadgeSettings = null;
        }

        #endregion // NotificationBadgeSettings
        
        #region MultiMonitorDropDownBehavior

        /// <summary>
        /// Determindes how drop downs are handled on multi-monitor systems.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbarsManager_P_MultiMonitorDropDownBehavior")]
        [LocalizedCategory("LC_Behavior")]
        public MultiMonitorDropDownBehavior MultiMonitorDropDownBehavior
        {
            get { return this.multiMonitorDropDownBehavior; }
            set
            {
                if (value != this.multiMonitorDropDownBehavior)
                {
                    // An undefined value throws before it is stored. Only changed values are
                    // validated.
                    if (!Enum.IsDefined(typeof(MultiMonitorDropDownBehavior), value))
                        throw new InvalidEnumArgumentException(Shared.SR.GetString("LE_V2_Exception_129"));

                    this.multiMonitorDropDownBehavior = value;
                    this.NotifyPropChange(PropertyIds.MultiMonitorDropDownBehavior);
                }
            }
        }

        /// <summary>
        /// Returns true if the property should be serialized.
        /// </summary>
        protected bool ShouldSerializeMultiMonitorDropDownBehavior()
        {
            // Default is the unset state and is not serialized.
            return this.multiMonitorDropDownBehavior != MultiMonitorDropDownBehavior.Default;
        }

        /// <summary>
        /// Resets the MultiMonitorDropDownBehavior
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public void ResetMultiMonitorDropDownBehavior()
        {
            this.MultiMonitorDropDownBehavior = MultiMonitorDropDownBehavior.Default;
        }

        #endregion // MultiMonitorDropDownBehavior
        #endregion // Properties

        #region Methods

        #region Private/Internal/Protected

		/// <summary>
		/// Returns the active control of the active form.
		/// </summary>
		protected virtual Control ActiveControlOfActiveForm
		{
			get
			{
                // The active form is resolved on every read, so the result follows whichever form
                // is active at the moment.
                return UltraToolbarsManager.GetActiveControl(ToolbarsManagerUtilities.ActiveForm);
			}
		}
        
        #region Deferred Initialization
        /// <summary>
		/// Indicates whether to create docking areas immediately or defer the process.
		/// </summary>
		protected virtual bool ShouldCreateDockingAreas
		{
			get
			{
				
				// This manager always creates docking areas immediately. Derived types may
				// override it to defer creation.
				return true;
			}
		}
        #endregion //Deferred Initialization

        #region ShowBuiltInToolTypesInCustomizer

        // Brought over from the v5.3 merge.
        //
        /// <summary>
        /// The <see cref="UltraToolbarsManager"/> overrides this method to exclude built 
        /// in tools. Since the conditions are evaluated by calling the customize
        /// dialog, we are concerned that it could result in an inifinite loop if we 
        /// try to access the customize dialog to check the settings while the method
        /// resetting the customize dialog is executing. For example, if we try to reset
        /// the customize dialog when the custom tools are changed (<see cref="IToolbarsManager.SyncToolsToCustomizeDialog"/> 
        /// overridden to return true) and this method is not overridden, then we will call the 
        /// reset and inside of that we will call this method - which in turn will access the 
        /// customize dialog property which could invoke the reset resulting in an infinite
        /// loop as the customize dialog wasn't really done.
        /// </summary>
        protected internal virtual bool ShowBuiltInToolTypesInCustomizer
        {
            // This base property is a constant and never reads the customize dialog, so it cannot
            // re-enter a customize dialog reset.
            get { return true; }
        }

        #endregion // ShowBuiltInToolTypesInCustomizer

        #region Internal Properties

        internal Form ActiveMdiChildForm
        {
            get
            {
                // A container that is not a Form has no MDI children, so null is returned.
                Form form = this.DockWithinContainer as Form;

                if (form == null)
                    return null;

                return form.ActiveMdiChild;
            }
        }

        internal bool AllowToolbarCaptureRelease
        {
            get { return this.allowToolbarCaptureRelease; }
            set { this.allowToolbarCaptureRelease = value; }
        }

        internal bool AreKeyTipsShown
        {
            get
            {
                // All four conditions must hold: a ribbon exists, is visible, has a key tip
                // manager, and that manager is active.
                return this.HasRibbon &&
                    this.Ribbon.VisibleResolved &&
                    this.Ribbon.HasKeyTipManager &&
                    this.Ribbon.KeyTipManager.IsActive;
            }
        }

        internal bool CanCustomizerAffectRibbon
        {
            // The customizer may change the ribbon only at design time.
            get { return this.DesignMode; }
        }

        internal bool CanHotTrackWhileInEditMode
        {
            get { return this.HasRibbon && this.Ribbon.VisibleResolved; }
        }

        internal SystemMenuTool CaptionSystemMenu
        {
            get
            {
                FormWindowState windowState = this.FormWindowState;

                // The system menu is rebuilt when it is missing on a Form container, when the
                // window state changed, or when it was marked dirty.
                if ((this.captionSystemMenu == null && this.dockWithinContainer is Form) ||
                    this.captionSystemMenuCachedWindowState != windowState ||
                    this.isCaptionSystemMenuDirty)
                {
                    // The dirty flag is cleared before the rebuild, so a read during
                    // CheckFormSystemMenu does not trigger another rebuild.
                    this.isCaptionSystemMenuDirty = false;

                    // the system menu depends on the window state so rebuild it when that changes
                    if (this.captionSystemMenuCachedWindowState != windowState)
                    {
                        // A window state change discards the old menu outright, because its items
                        // depend on whether the form is maximized, minimized or normal.
                        this.captionSystemMenu = null;
                        this.captionSystemMenuCachedWindowState = windowState;
                    }

                    this.CheckFormSystemMenu();
                }

                return this.captionSystemMenu;
            }
        }

        internal Image CheckMarkBitmap
        {
            get
            {
                // The check mark image follows the resolved style. Office2007 has its own image,
                // and WindowsVista, ScenicRibbon, Office2010 and Office2013 share one.
                switch (this.StyleResolved)
                {
                    case ToolbarStyle.Office2007:
                        return this.GetCachedBitmap(CachedBitmapIndex.CheckMarkOffice2007);

                    case ToolbarStyle.WindowsVista:
                    case ToolbarStyle.ScenicRibbon:
                    case ToolbarStyle.Office2010:
                    case ToolbarStyle.Office2013:
                        return this.GetCachedBitmap(CachedBitmapIndex.CheckMarkWindowsVista);

                    default:
                        return this.GetCachedBitmap(CachedBitmapIndex.CheckMark);
                }
            }
        }

        internal Size CheckMarkElementSize
        {
            // The check mark element size is fixed at 21 by 20 and does not scale with style or
            // image size.
            get { return new Size(21, 20); }
        }

        internal Image CloseWindowBitmap
        {
            get { return this.GetCachedBitmap(CachedBitmapIndex.CloseWindow); }
        }

        internal string CloseWindowTooltip
        {
            get
            {
                // The tooltip text is held in a static cache shared by all managers. Once it is
                // set, the system menu is never queried again.
                string cachedTooltip = SystemActionTool.CachedCloseWindowTooltip;

                if (cachedTooltip != null)
                    return cachedTooltip;

                try
                {
                    IntPtr systemMenuHandle = IntPtr.Zero;
                    Form form = this.FindForm();
                    // When the manager is not on a Windows Forms form, the handle of the hosting
                    // WPF window is used instead.
                    IntPtr windowHandle = form != null
                        ? form.Handle
                        : WPFInteropUtilities.GetWpfWindowHandle(this.dockWithinContainer);

                    if (windowHandle != IntPtr.Zero)
                        systemMenuHandle = NativeWindowMethods.GetSystemMenuApi(windowHandle, false);

                    if (systemMenuHandle != IntPtr.Zero)
                    {
                        // The menu is populated only so that it fills the cached close tooltip as
                        // a side effect. Toolbars[0] requires at least one toolbar; any failure is
                        // swallowed by the catch below.
                        SystemMenuTool systemMenuTool = new SystemMenuTool(this.Toolbars[0], systemMenuHandle, SystemMenuSource.ActiveMdiChild);
                        systemMenuTool.PopuplateMenu(false);
                    }
                }
                catch
                {
                }

                // This may still be null when no system menu handle could be obtained or
                // population failed.
                return SystemActionTool.CachedCloseWindowTooltip;
            }
        }

        internal EditorWithCombo ComboEditor
        {
            get
            {
                if (this.editorWithCombo == null)
                {
                    this.editorWithCombo = new EditorWithCombo();
                    // Editor events are hooked only once, when the editor is first created.
                    this.HookEditorEvents(this.editorWithCombo);
                }

                return this.editorWithCombo;
            }
        }

        internal UltraToolbarsManager ContainersMdiParentFormManager
        {
            get
            {
                Form form = this.dockWithinContainer as Form;

                // The MDI parent is looked up only after the form's handle exists. Before that,
                // null is returned.
                if (form == null || !form.IsHandleCreated)
                    return null;

                Form mdiParent = ToolbarsManagerUtilities.GetMdiParent(form);

                if (mdiParent == null)
                    return null;

                // This returns the manager of the MDI parent form, or whatever FromForm yields
                // when that form has none.
                return FromForm(mdiParent);
            }
        }

        internal FormDisplayStyle CurrentFormDisplayStyle
        {
            get { return this.currentFormDisplayStyle; }
        }

        internal PopupControlBase CurrentPopupControl
        {
            get
            {
                // When there are no popup controls or the list is empty, null is returned.
                if (this.popupControls == null || this.popupControls.Count < 1)
                    return null;

                // The most recently added popup control is treated as the current one, so the list
                // acts as a stack.
                return this.popupControls[this.popupControls.Count - 1];
            }
        }

        internal IToolbarCustomizer CustomizeDialog
        {
            get { return this.customizeDialog; }
        }

        internal IToolbarCustomizer CustomizeDialogBeingExited
        {
            get { return this.customizeDialogBeingExited; }
        }

        internal bool CustomizeDialogHasCapture
        {
            get { return this.customizeDialogHasCapture; }
        }

        internal ToolDragPointInfo ToolDragPointInfo
        {
            get
            {
                if (this.toolDragPointInfo == null)
                    this.toolDragPointInfo = new ToolDragPointInfo();

                return this.toolDragPointInfo;
            }
        }

        internal Cursor CustomizeToolCopyCursor
        {
            get
            {
                if (this.customizeToolCopyCursor == null)
                {
                    Type managerType = typeof(UltraToolbarsManager);
                    // The resource name is resolved relative to the namespace of
                    // UltraToolbarsManager.
                    Stream cursorStream = managerType.Assembly.GetManifestResourceStream(managerType, "CustomizeToolCopy.cur");

                    // A missing resource leaves the field null. The lookup is then retried on
                    // every read, and callers can receive null.
                    if (cursorStream != null)
                    {
                        this.customizeToolCopyCursor = new Cursor(cursorStream);
                        // The stream is closed right after the Cursor is constructed from it.
                        cursorStream.Close();
                    }
                }

                return this.customizeToolCopyCursor;
            }
        }

        internal Cursor CustomizeToolMoveCursor
        {
            get
            {
                if (this.customizeToolMoveCursor == null)
                {
                    Type managerType = typeof(UltraToolbarsManager);
                    // The resource is looked up in the same way as the copy cursor. A null stream
                    // is retried on the next read.
                    Stream cursorStream = managerType.Assembly.GetManifestResourceStream(managerType, "CustomizeToolMove.cur");

                    if (cursorStream != null)
                    {
                        this.customizeToolMoveCursor = new Cursor(cursorStream);
                        cursorStream.Close();
                    }
                }

                return this.customizeToolMoveCursor;
            }
        }

        internal Cursor CustomizeToolNoDropCursor
        {
            get
            {
                if (this.customizeToolNoDropCursor == null)
                {
                    Type managerType = typeof(UltraToolbarsManager);
                    // The resource is looked up in the same way as the copy cursor. A null stream
                    // is retried on the next read.
                    Stream cursorStream = managerType.Assembly.GetManifestResourceStream(managerType, "CustomizeToolNoDrop.cur");

                    if (cursorStream != null)
                    {
                        this.customizeToolNoDropCursor = new Cursor(cursorStream);
                        cursorStream.Close();
                    }
                }

                return this.customizeToolNoDropCursor;
            }
        }

        internal Cursor CustomizeToolResizeCursorEW
        {
            get
            {
                if (this.customizeToolResizeCursorEW == null)
                {
                    Type managerType = typeof(UltraToolbarsManager);
                    // The east–west resize cursor is loaded lazily and cached. Null is returned if
                    // the resource is absent.
                    Stream cursorStream = managerType.Assembly.GetManifestResourceStream(managerType, "CustomizeToolResizeEW.cur");

                    if (cursorStream != null)
                    {
                        this.customizeToolResizeCursorEW = new Cursor(cursorStream);
                        cursorStream.Close();
                    }
                }

                return this.customizeToolResizeCursorEW;
            }
        }

        internal Cursor CustomizeToolResizeCursorNS
        {
            get
            {
                if (this.customizeToolResizeCursorNS == null)
                {
                    Type managerType = typeof(UltraToolbarsManager);
                    // The north–south resize cursor is loaded lazily and cached. Null is returned
                    // if the resource is absent.
                    Stream cursorStream = managerType.Assembly.GetManifestResourceStream(managerType, "CustomizeToolResizeNS.cur");

                    if (cursorStream != null)
                    {
                        this.customizeToolResizeCursorNS = new Cursor(cursorStream);
                        cursorStream.Close();
                    }
                }

                return this.customizeToolResizeCursorNS;
            }
        }

        internal bool Customizing
        {
            get { return this.customizing; }
            set { this.customizing = value; }
        }

        internal Color DefaultBackColor
        {
            get
            {
                // The container's back color is used when the manager is docked in a container.
                // Otherwise the system control color is used.
                if (this.dockWithinContainer != null)
                    return this.dockWithinContainer.BackColor;

                return SystemColors.Control;
            }
        }

        #endregion // Internal Properties

		#endregion //Private/Internal/Protected

        #endregion // Methods
    }
}
