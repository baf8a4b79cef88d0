using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
#pragma warning disable 0618
using System.Runtime.Serialization.Formatters;
#pragma warning restore 0618
using System.Runtime.Serialization;
using System.ComponentModel.Design;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;


namespace Infragistics.Win.UltraWinDock
{
    public partial class UltraDockManager : UltraComponentControlManagerBase, ISupportInitialize, IImageListProvider, IUltraLicensedComponent, ISerializable, IDeserializationCallback, System.Configuration.IPersistComponentSettings
    {
		#region Appearances

		/// <summary>
		/// Returns or sets the default appearance settings used by the unpinned tab area.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDockManager_P_UnpinnedTabAreaAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase UnpinnedTabAreaAppearance
        {
            get
            {
                // The holder is created lazily, and its change handler is attached once, when the
                // holder is created. That handler forwards sub-object changes from the appearance.
                if (this.unpinnedTabAreaAppearanceHolder == null)
				{
					this.unpinnedTabAreaAppearanceHolder = new AppearanceHolder();
					this.unpinnedTabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The collection is reassigned on every read so that a holder refers to the
				// current Appearances collection even if that collection was replaced.
				this.unpinnedTabAreaAppearanceHolder.Collection = this.Appearances;
                return this.unpinnedTabAreaAppearanceHolder.Appearance;
            }
            set
            {
				// A new appearance is accepted when no holder exists yet, or when the holder has
				// no appearance. This way assigning an appearance that only compares equal to the
				// current one still takes effect the first time.
				if ( this.unpinnedTabAreaAppearanceHolder == null || !this.unpinnedTabAreaAppearanceHolder.HasAppearance || value != this.unpinnedTabAreaAppearanceHolder.Appearance )
				{
					if ( this.unpinnedTabAreaAppearanceHolder == null )
					{
						this.unpinnedTabAreaAppearanceHolder = new AppearanceHolder();
						this.unpinnedTabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.unpinnedTabAreaAppearanceHolder.Collection = this.Appearances;
                    this.unpinnedTabAreaAppearanceHolder.Appearance = value;

					// This changes the scroll metrics. So invalidate the unpinned tab areas scroll metrics
					// by calling InvalidateUnpinnedTabAreas with layout parameter true.
					this.InvalidateUnpinnedTabAreas( true, false );

					// Fire events for appearance properties as well.
					//
					this.NotifyPropChange( PropertyIds.UnpinnedTabAreaAppearance );                                        
				}
            }
		}

		/// <summary>
		/// Indicates if the <see cref="UnpinnedTabAreaAppearance"/> property has been set to a non-default value
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasUnpinnedTabAreaAppearance
		{
			get
			{
                return ( this.unpinnedTabAreaAppearanceHolder != null && this.unpinnedTabAreaAppearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Returns true if the appearance contains data that needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeUnpinnedTabAreaAppearance()
		{
			// The check uses HasUnpinnedTabAreaAppearance first, so the holder is never
			// dereferenced when it is null.
			return this.HasUnpinnedTabAreaAppearance && this.unpinnedTabAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the UnpinnedTabAreaAppearance 
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]	
		public void ResetUnpinnedTabAreaAppearance()
		{
			// Resetting does nothing when no appearance was ever set, so no invalidation or change
			// notification is raised in that case.
			if ( null != this.unpinnedTabAreaAppearanceHolder &&
				this.unpinnedTabAreaAppearanceHolder.HasAppearance  )
			{
				this.unpinnedTabAreaAppearanceHolder.Reset();

				// This changes the scroll metrics. So invalidate the unpinned tab areas scroll metrics
				// by calling InvalidateUnpinnedTabAreas with layout parameter true.
				this.InvalidateUnpinnedTabAreas( true, false );

				// Fire events for appearance properties as well.
				//
				this.NotifyPropChange( PropertyIds.UnpinnedTabAreaAppearance );
			}
		}
		#endregion Appearances

		#region Misc Public Properties

		#region SplitterBarWidth

		/// <summary>
		/// Gets/sets the width of the splitter bars that arrange the docked panels in a dock area.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_SplitterBarWidth")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(5)]
		public int SplitterBarWidth
		{
			get
			{
                return this.splitterBarWidth;
			}
			set
			{
                if ( this.splitterBarWidth == value )
					return;

				// Negative widths are clamped to 0. Note that the equality check above compares
				// the raw value, so setting -1 twice still stores 0 and notifies each time.
				this.splitterBarWidth = Math.Max(0, value);

				this.DirtyChildElements();

				this.NotifyPropChange(PropertyIds.SplitterBarWidth);
			}
		}
		#endregion SplitterBarWidth

		#region UseDefaultContextMenus

		/// <summary>
		/// Gets/sets a value that determines whether the default shortcut menus are used.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_UseDefaultContextMenus")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool UseDefaultContextMenus
		{
			get
			{
                return this.useDefaultContextMenus;
			}
			set
			{
                if ( this.useDefaultContextMenus == value )
					return;

				this.useDefaultContextMenus = value;

				// Context menus are rebuilt only after initialization. Before that, the stored
				// flag is picked up when the menus are first created.
				if (this.IsInitialized)
					this.InitializeContextMenus();

				this.NotifyPropChange(PropertyIds.UseDefaultContextMenus);
			}
		}
		#endregion UseDefaultContextMenus

        #region EventManager

        /// <summary>
        /// Used to enable or disable specific events.
        /// </summary>
        /// <remarks>
        /// <p class="body">Gets an object that allows you to selectively enable or disable individual events.</p>
        /// </remarks>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DockEventManager EventManager
        {
            get
            {
                // The event manager is created on first access and then reused for the manager's
                // lifetime.
                if (this.eventManager == null)
                {
                    this.eventManager = new DockEventManager(this);
                }

                return this.eventManager;
            }
		}
		#endregion EventManager

        #region HostControl
        /// <summary>
		/// Gets/sets the control that contains the <see cref="DockableControlPane"/> objects.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(null)]
        public ContainerControl HostControl
		{
			get
			{
                return this.hostControl;
			}
			set
			{
                if (value == this.hostControl)
					return;

                // Teardown comes first: the component is uninitialized and the old host is
                // unregistered before the field changes. Otherwise the cleanup calls would act on
                // the new host.
                this.UninitializeComponent();

                if (this.hostControl != null)
                {
                    DockingAreaManager.UnregisterDockingAreaParent(this.hostControl);
                }

                // Any previous message filter is removed unconditionally. One is added back below
                // only when the new host is a Form.
                this.RemoveMessageFilter();

                this.hostControl = value;

                if (this.hostControl != null)
                {
                    // Registration happens for any non-null container. Clearing the host to null
                    // leaves the manager unregistered and uninitialized.
                    DockingAreaManager.RegisterDockingAreaParent(this.hostControl);

					// The component is only initialized here when initialization has already
					// happened. During designer or code setup, initialization is left to the
					// normal initialize sequence.
					if (this.IsInitialized)
						this.InitializeComponent();

					if (this.hostControl is Form)
						this.AddMessageFilter();
                }
			}
		}
		#endregion HostControl

		#region CaptionButtonStyle

		/// <summary>
		/// Returns or sets the style used to draw the caption buttons.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_CaptionButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UIElementButtonStyle.Default)]
		public UIElementButtonStyle CaptionButtonStyle
		{
			get
			{
                return this.captionButtonStyle;
			}
			set
			{
				if (value == this.captionButtonStyle)
					return;

				// Validation runs after the equality check, so assigning the current value never
				// throws.
				if (!Enum.IsDefined(typeof(UIElementButtonStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementButtonStyle));

                this.captionButtonStyle = value;

				this.DirtyChildElements();
                this.NotifyPropChange(PropertyIds.CaptionButtonStyle);
			}
		}

		/// <summary>
		/// Returns a UIElementButtonStyle object based on resolved CaptionButtonStyle, CaptionStyle and WindowStyle.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        public UIElementButtonStyle CaptionButtonStyleResolved
		{
			get
			{
				object cachedVal;
				// The resolved value is cached per manager. The switch below only runs on a cache
				// miss, so a changed CaptionStyleResolved shows up here only after that cache
				// entry is cleared.
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ButtonStyleCaptionButton, out cachedVal ) )
				{
					UIElementButtonStyle defaultButtonStyle;
					// The default button style follows the resolved caption style. VC6 and Windows
					// captions share the Windows XP command button look, and any caption style not
					// listed falls back to PopupBorderless.
					switch ( this.CaptionStyleResolved )
					{
						case CaptionStyle.VC6:
						case CaptionStyle.Windows:
							defaultButtonStyle = UIElementButtonStyle.WindowsXPCommandButton;
							break;
						case CaptionStyle.Office2003:
							defaultButtonStyle = UIElementButtonStyle.Office2003ToolbarButton;
							break;
						case CaptionStyle.Office2007:
							defaultButtonStyle = UIElementButtonStyle.Office2007RibbonButton;
							break;
						case CaptionStyle.VisualStudio2005:
							defaultButtonStyle = UIElementButtonStyle.PopupSoft;
							break;
						case CaptionStyle.VisualStudio2008:
							defaultButtonStyle = UIElementButtonStyle.Borderless;
							break;
						default:
							defaultButtonStyle = UIElementButtonStyle.PopupBorderless;
							break;
					}

					// The explicit setting, the style for the PaneCaptionButton role and this
					// computed default are merged, and the result is stored. The explicit value is
					// passed as the raw field, not the property.
					cachedVal = StyleUtils.CacheButtonStylePropertyValue( this,
						StyleUtils.CachedProperty.ButtonStyleCaptionButton, StyleUtils.Role.PaneCaptionButton,
						this.captionButtonStyle,
						defaultButtonStyle );
				}

				// The cached style is adjusted for flat mode on every read rather than being
				// cached, so a change to the resolved flat-mode setting takes effect without
				// clearing the style cache.
				return DrawUtility.AdjustedButtonStyle( (UIElementButtonStyle)cachedVal, this.UseFlatModeResolved );
			}
		}		
		#endregion CaptionButtonStyle

		#region HotTracking
        /// <summary>
		/// Gets/Sets a flag indicating whether individual caption button automatically highlight when the mouse hovers over them.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_HotTracking")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
        public bool HotTracking
		{
			get
			{
                return this.hotTracking;
			}
			set
			{
				if (value == this.hotTracking)
					return;

				this.hotTracking = value;

				// Only the pane currently hot-tracked needs repainting, because only it can show a
				// highlight that must appear or disappear.
				if ( null != this.hotTrackingPane )
				{
					UIElement element = this.hotTrackingPane.Element;
					if ( null != element )
						element.Invalidate( );
				}

                this.NotifyPropChange(PropertyIds.HotTracking);
			}
		}
		#endregion HotTracking

        #region DragWindowColor

        /// <summary>
		/// Gets/sets the color of the window displayed while a pane is dragged.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_DragWindowColor")]
		[LocalizedCategory("LC_Appearance")]
        public Color DragWindowColor
		{
            get 
            { 
                return this.dragWindowColor; 
            }
            set
            {
                if (this.dragWindowColor == value) 
                    return;

                this.dragWindowColor = value;
                
                this.NotifyPropChange(PropertyIds.DragWindowColor);
            }
        }

        /// <summary>
        /// Returns true if DragWindowColor property should be serialized.
        /// </summary>
        protected bool ShouldSerializeDragWindowColor() { return (this.dragWindowColor != DragWindowColorDefault); }

		/// <summary>
        /// Resets DragWindowColor property to its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDragWindowColor() { this.DragWindowColor = DragWindowColorDefault; }
        #endregion // DragWindowColor

		#region DragWindowOpacity

		/// <summary>
		/// Gets/sets the opacity setting for the dragging window when drag-and-drop operations are occurring.
		/// </summary>
		/// <remarks>
		/// <p class="body">Valid entries are doubles between 0 and 1 inclusive, where 1 is completely opaque and 0 is invisible. The default value is .5.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_DragWindowOpacity")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(0.5)]
        public double DragWindowOpacity
		{
			get
			{
                return this.dragWindowOpacity;
			}
			set
			{
                // A NaN value never equals the stored value, so it always reaches the validation
                // below.
                if ( value == this.dragWindowOpacity )
					return;

				// The range is 0 to 1 inclusive. NaN would fail the comparisons silently, so it is
				// rejected explicitly. For example, 1.0 is accepted and 1.01 throws.
				if ( double.IsNaN(value) || double.NegativeInfinity == value || double.PositiveInfinity == value ||
					value < 0 || value > 1 )
				{
					throw new ArgumentOutOfRangeException("value", value, SR.GetString("LE_V2_Exception_70"));
				}

                this.dragWindowOpacity = value;

                this.NotifyPropChange(PropertyIds.DragWindowOpacity);
			}
		}
		#endregion DragWindowOpacity

		#region CaptionButtonAlignment

		/// <summary>
		/// Gets/Sets how caption buttons are rendered relative to the caption element's <see cref="UIElement.RectInsideBorders"/>
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_CaptionButtonAlignment")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(CaptionButtonAlignment.Far)]
		public Infragistics.Win.UltraWinDock.CaptionButtonAlignment CaptionButtonAlignment
		{
			get
			{
                return this.captionButtonAlignment;
			}
			set
			{
                if (this.captionButtonAlignment == value)
					return;

				if (!Enum.IsDefined(typeof(Infragistics.Win.UltraWinDock.CaptionButtonAlignment), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(Infragistics.Win.UltraWinDock.CaptionButtonAlignment));

                this.captionButtonAlignment = value;

                // Set the dirty flags on the control area elements in addition to the caption controls
                // in the pane controls.
                // 
				this.InvalidatePaneControls( true, false, true );

				this.NotifyPropChange(PropertyIds.CaptionButtonAlignment);
			}
		}
		#endregion CaptionButtonAlignment
		
		#region ShowDisabledButtons

		/// <summary>
		/// Gets/sets a value indicating whether disabled buttons are displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">The default value is <b>true</b>.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_ShowDisabledButtons")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
        public bool ShowDisabledButtons
		{
			get
			{
                return this.showDisabledButtons;
			}
			set
			{
				if (value == this.showDisabledButtons)
					return;

                this.showDisabledButtons = value;

				this.DirtyChildElements();

                this.NotifyPropChange(PropertyIds.ShowDisabledButtons);
			}
		}
		#endregion ShowDisabledButtons
		
        #region IsLayoutSuspended

        /// <summary>
        /// Returns true if the layout is suspended.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLayoutSuspended
        {
            get
            {
                // Suspension is counted, so nested suspend calls must each be matched before this
                // returns false.
                return this.layoutSuspendCount > 0;
            }
		}
		#endregion IsLayoutSuspended

		#region LastEnteredElement
		/// <summary>
		/// Returns the <see cref="UIElement"/> that recently received a mouse enter event
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElement LastEnteredElement
		{
			get
			{
				return this.lastEnteredElement;
			}
		}
		#endregion LastEnteredElement
        
        #region AnimationSpeed

		/// <summary>
        /// Returns the <see cref="AnimationSpeed"/> used when animating the sliding of an individual flyout.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_AnimationSpeed")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AnimationSpeed.StandardSpeed)]
		public AnimationSpeed AnimationSpeed
		{
			get
			{
				return this.animationSpeed;
			}
			set
			{
				if (this.animationSpeed == value)
					return;

				if (Enum.IsDefined(typeof(AnimationSpeed), value) == false)
					throw new InvalidEnumArgumentException("value", (int)value, typeof(AnimationSpeed));

                this.animationSpeed = value;

                this.NotifyPropChange(PropertyIds.AnimationSpeed);
			}
		}
		#endregion AnimationSpeed

		#region AnimationEnabled

		/// <summary>
		/// Returns or sets the flag indicating whether animation occurs when a pane is
		/// slid open/closed
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_AnimationEnabled")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool AnimationEnabled
		{
			get
			{
				return this.animationEnabled;
			}
			set
			{
				if (this.animationEnabled == value)
					return;

                this.animationEnabled = value;

                this.NotifyPropChange(PropertyIds.AnimationEnabled);
            }
        }
        #endregion AnimationEnabled

		#region WindowStyles

		#region WindowStyle

		/// <summary>
		/// Gets/sets a value indicating the basic structure of <see cref="DockableControlPane"/> captions or of captions of <see cref="DockableGroupPane"/> elements.
		/// </summary>
		/// <remarks>
		/// <p class="body">Gets/sets how borders are drawn, which splitter is used between controls, and what UI elements are shown.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_WindowStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(WindowStyle.Default)]
		public WindowStyle WindowStyle
		{
			get
			{
				return this.windowStyle;
            }
			set
			{
				if (this.windowStyle == value)
					return;

                this.windowStyle = value;

				// During initialization the pane controls and tab managers are not invalidated.
				// The change is only recorded and notified.
				if (!this.IsInitializing)
				{
					this.InvalidatePaneControls(true, false, true);
					// Tab managers are dirtied with the change type that matches this property, so
					// only the affected tab metrics are recomputed.
					this.DirtyTabManagers(Utilities.GetTabChangeType(PropertyIds.WindowStyle));
				}                

				this.NotifyPropChange(PropertyIds.WindowStyle);
			}
		}

		/// <summary>
		/// Returns a <see cref="WindowStyle"/> object based on resolved WindowStyle.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false) ]
        public WindowStyle WindowStyleResolved
		{
			get
			{
				object cachedVal;
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CustomProperty.WindowStyle, out cachedVal ) )
				{
					// The window style from the application style is passed in along with the
					// explicit property. A value of Default is treated as unset and finally
					// resolves to VSNet.
					cachedVal = StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.WindowStyle,
						StyleUtils.GetWindowStyle( this, StyleUtils.CustomProperty.WindowStyle ),
						this.WindowStyle, WindowStyle.Default, WindowStyle.VSNet );
				}

				return (WindowStyle)cachedVal;
			}
		}
		#endregion WindowStyle

		#region CaptionStyle


		/// <summary>
		/// Gets/sets a value indicating the appearance of captions of <see cref="DockableControlPane"/> captions or of captions of <see cref="DockableGroupPane"/> elements.
		/// </summary>
		/// <remarks>
		/// <p class="body">CaptionStyle gets/sets how borders are drawn, which splitter is used between controls, and what UI elements are 
		/// shown.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_CaptionStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(CaptionStyle.Default)]
		public CaptionStyle CaptionStyle
		{
			get
			{
				return this.captionStyle;
            }
			set
			{
				if (this.captionStyle == value)
					return;

                this.captionStyle = value;

				// During initialization the pane controls and tab managers are not invalidated.
				// The change is only recorded and notified.
				if (!this.IsInitializing)
				{
					this.InvalidatePaneControls(true, false, true);
					this.DirtyTabManagers(Utilities.GetTabChangeType(PropertyIds.CaptionStyle));
				}                

				this.NotifyPropChange(PropertyIds.CaptionStyle);
			}
		}

		/// <summary>
		/// Returns a CaptionStyle object based on resolved CaptionStyle and WindowStyle.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false) ]
        public CaptionStyle CaptionStyleResolved
		{
			get
			{
				object cachedVal;
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CustomProperty.CaptionStyle, out cachedVal ) )
				{
					CaptionStyle defaultCaptionStyle;
					// The default caption style mirrors the resolved window style one to one. Any
					// window style without a case, including Default, resolves to VSNet captions.
					switch ( this.WindowStyleResolved )
					{	
						case WindowStyle.VC6: defaultCaptionStyle = CaptionStyle.VC6; break;
						case WindowStyle.Windows: defaultCaptionStyle = CaptionStyle.Windows; break;
						case WindowStyle.Office2003: defaultCaptionStyle = CaptionStyle.Office2003; break;
						case WindowStyle.VisualStudio2005: defaultCaptionStyle = CaptionStyle.VisualStudio2005; break;
						case WindowStyle.VSNet: defaultCaptionStyle = CaptionStyle.VSNet; break;
						case WindowStyle.Office2007: defaultCaptionStyle = CaptionStyle.Office2007; break;
						case WindowStyle.VisualStudio2008: defaultCaptionStyle = CaptionStyle.VisualStudio2008; break;
						default: defaultCaptionStyle = CaptionStyle.VSNet; break;
					}

					// When the explicit caption style is Default, the caption style implied by the
					// window style is used instead. For example, WindowStyle Office2007 with
					// CaptionStyle Default gives Office2007 captions.
					cachedVal = StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.CaptionStyle,
						this.captionStyle, CaptionStyle.Default, defaultCaptionStyle );
				}

				return (CaptionStyle)cachedVal;
			}
		}

		internal bool IsVCStyleCaption
		{
			get
			{
				CaptionStyle captionStyle = this.CaptionStyleResolved;
				return CaptionStyle.VC6 == captionStyle;
            }
		}
		#endregion CaptionStyle
		#endregion WindowStyles
		
		#region ImageTransparentColor

		/// <summary>
		/// Gets or sets a color that is made transparent in all images.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to specify a color in the images that will be drawn transparent when the items are drawn.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_ImageTransparentColor")]
		[LocalizedCategory("LC_Appearance")]
        public Color ImageTransparentColor
		{
			get
			{
                return this.imageTransparentColor;
			}
			set 
			{
				if (this.imageTransparentColor == value)
					return;

                this.imageTransparentColor = value;

				// normal color simply needs to redraw itself
				this.DirtyChildElements();

                this.NotifyPropChange(PropertyIds.ImageTransparentColor);
			}
		}

		/// <summary>
		/// Returns true if ImageTransparentColor property should be serialized.
		/// </summary>
		protected bool ShouldSerializeImageTransparentColor() { return (this.ImageTransparentColor != System.Drawing.Color.Transparent); }

		/// <summary>
		/// Resets ImageTransparentColor property to its default value.
		/// </summary>
		public void ResetImageTransparentColor() { this.ImageTransparentColor = System.Drawing.Color.Transparent; }
		#endregion ImageTransparentColor
        
		#region AllowDrop

		/// <summary>
		/// Gets or sets a value determining whether users can drag-and-drop <see cref="DockableControlPane"/> objects.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the AllowDrop property to specify whether an <see cref="UltraDockManager"/> will allow drag-and-drop of <see cref="DockableControlPane"/> objects.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_AllowDrop")]
		[LocalizedCategory("LC_DragDrop")]
		[DefaultValue(true)]
        public bool AllowDrop
		{
			get
			{
                return this.allowDrop;
			}
			set
			{	
                if (this.allowDrop == value)
					return;

                this.allowDrop = value;

                // The drop setting is pushed to the hosted controls as soon as it changes.
                this.InitializeAllowDrop(value);

                this.NotifyPropChange(PropertyIds.AllowDrop);
			}
		}
		#endregion AllowDrop
		
		#region CanCreateMdiChildForms

		/// <summary>
		/// Returns true if the host control is a Form that is set to IsMdiContainer = true.
		/// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanCreateMdiChildForms
        {
            get
			{
                // A host that is not a Form, or that is null, returns false.
                return this.HostControl is Form && ((Form)this.HostControl).IsMdiContainer;
			}
		}
		#endregion CanCreateMdiChildForms
		
        #region CompressUnpinnedTabs

		/// <summary>
		/// Gets or sets the value of CompressTabLabels for unpinned tabs.
		/// </summary>
		/// <remarks>
		/// <p class="body">If CompressTabLabels is true, the tab labels in unpinned tabs will appear compressed (horizontally scaled down)</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_CompressUnpinnedTabs")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool CompressUnpinnedTabs
		{
			get
			{
                return this.compressUnpinnedTabs;
			}
			set
			{
                if (this.compressUnpinnedTabs == value)
					return;

                this.compressUnpinnedTabs = value;

				// Only the unpinned tab managers and areas depend on this setting. Both are
				// refreshed with layout, and this is skipped while initializing.
				if (!this.IsInitializing)
				{
					this.DirtyUnpinnedTabManagers(Utilities.GetTabChangeType(PropertyIds.CompressUnpinnedTabs));
					this.InvalidateUnpinnedTabAreas(true, true);
				}

				this.NotifyPropChange(PropertyIds.CompressUnpinnedTabs);
			}
		}
		#endregion CompressUnpinnedTabs

		#region UnpinnedTabStyle

		/// <summary>
		/// Gets/sets a value indicating how unpinned tabs are drawn.
		/// </summary>
		/// <remarks>
		/// <p class="body">The default resolves to <b>Standard</b> when <see cref="WindowStyle"/> is <b>VisualStudio2008</b> and themes are active; otherwise it is <b>VisualStudio</b>.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_UnpinnedTabStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabStyle.Default)]
		public UltraWinTabs.TabStyle UnpinnedTabStyle
		{
			get
			{
                return this.unpinnedTabStyle;
			}
			set
			{
				if (this.unpinnedTabStyle == value)
					return;

				if (!Enum.IsDefined(typeof(UltraWinTabs.TabStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(UltraWinTabs.TabStyle));

                this.unpinnedTabStyle = value;

				// Only the unpinned tab managers and areas depend on this setting. Both are
				// refreshed with layout, and this is skipped while initializing.
				if (!this.IsInitializing)
				{
					this.DirtyUnpinnedTabManagers(Utilities.GetTabChangeType(PropertyIds.UnpinnedTabStyle));
					this.InvalidateUnpinnedTabAreas(true, true);
				}
                
				this.NotifyPropChange(PropertyIds.UnpinnedTabStyle);
			}
		}

		/// <summary>
		/// Returns a TabStyle object based on resolved UnpinnedTabStyle and WindowStyle.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false) ]
        public UltraWinTabs.TabStyle UnpinnedTabStyleResolved
		{
			get
			{
				// The default tab style is worked out before the cache lookup on every call. It
				// only affects the result when the cache entry is missing, so it reflects theme
				// state at the time the cache was filled.
				UltraWinTabs.TabStyle defaultTabStyle = TabStyle.VisualStudio;

				WindowStyle windowStyle = this.WindowStyleResolved;

				// Standard tabs are the default only when both conditions hold. For example,
				// VisualStudio2008 with themes off still gives VisualStudio tabs.
				if ( windowStyle == WindowStyle.VisualStudio2008 && this.ThemesActive )
					defaultTabStyle = TabStyle.Standard;
               
				object cachedVal;
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CustomProperty.UnpinnedTabStyle, out cachedVal ) )
				{
					cachedVal = StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.UnpinnedTabStyle,
						this.unpinnedTabStyle, TabStyle.Default, defaultTabStyle );
				}

				return (TabStyle)cachedVal;
			}
		}
		#endregion UnpinnedTabStyle

		#region UnpinnedTabHoverAction

		/// <summary>
		/// Returns or sets the <see cref="UnpinnedTabHoverAction"/> property that determines what happens when the mouse is hovered over an <see cref="UnpinnedTab"/> element.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_UnpinnedTabHoverAction")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(UnpinnedTabHoverAction.Flyout)]
		public UnpinnedTabHoverAction UnpinnedTabHoverAction
		{
			get
			{
				return this.unpinnedTabHoverAction;
			}
			set
			{
				if (this.unpinnedTabHoverAction == value)
					return;

				// Verify the value.
				//
				if ( ! Enum.IsDefined( typeof( UnpinnedTabHoverAction ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( UnpinnedTabHoverAction ) );

				this.unpinnedTabHoverAction = value;

				this.NotifyPropChange(PropertyIds.UnpinnedTabHoverAction);
			}
		}
		#endregion UnpinnedTabHoverAction
		
		#region LayoutStyle

		/// <summary>
		/// Returns or sets the <see cref="DockAreaLayoutStyle"/> of an <see cref="DockAreaPane"/>.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_LayoutStyle")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(DockAreaLayoutStyle.Standard)]
		public DockAreaLayoutStyle LayoutStyle
		{
			get
			{
				return this.layoutStyle;
			}
			set
			{
                if (this.layoutStyle == value)
					return;

				if (!Enum.IsDefined(typeof(DockAreaLayoutStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DockAreaLayoutStyle));

                this.layoutStyle = value;

				// The fill pane depends on the layout style, so it is verified again once
				// initialization is complete.
				if (!this.IsInitializing)
					this.VerifyFillPane(true);

				this.NotifyPropChange(PropertyIds.LayoutStyle);
			}
		}
		#endregion LayoutStyle

		#region SaveSettingsFormat

		/// <summary>
		///  Returns or sets the format used when the settings of an <see cref="UltraDockManager"/> are saved.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_SaveSettingsFormat")]
		[LocalizedCategory("LC_Serialization")]
		[DefaultValue(SaveSettingsFormat.Binary)]
		public SaveSettingsFormat SaveSettingsFormat
		{
			get
			{
                return this.saveSettingsFormat;
			}
            set
            {
                // The value is stored without an equality check, validation or change
                // notification.
                this.saveSettingsFormat = value;
            }
		}
		#endregion SaveSettingsFormat

        #region VerticalCaptionGrabHandleHeight

		/// <summary>
		/// Gets/sets a value indicating the handle height to use when dragging a vertical caption.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_VerticalCaptionGrabHandleHeight")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(0)]
		public int VerticalCaptionGrabHandleHeight
		{
			get
			{
				return this.verticalCaptionGrabHandleHeight;
			}
			set
			{
                if (value != this.verticalCaptionGrabHandleHeight)
                {
                    if (value < 0)
                        throw new ArgumentOutOfRangeException("value", value, SR.GetString("InvalidGrabHandleExtent"));

                    this.verticalCaptionGrabHandleHeight = value;

					if (!this.IsInitializing)
					{
						// The grab handle size changes caption layout both in the auto-hide flyout
						// and in the docked pane controls, so both are dirtied. This is skipped
						// during initialization, when the layout is built later anyway.
						this.InvalidateAutoHideControl(true, false);
						this.InvalidatePaneControls(true, false, true);
					}

					this.NotifyPropChange(PropertyIds.VerticalCaptionGrabHandleHeight);
                }
			}
		}

		/// <summary>
		/// Returns the resolved value of the <see cref="VerticalCaptionGrabHandleHeight"/> property.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int VerticalCaptionGrabHandleHeightResolved
		{
			get
			{
				object cachedVal;
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CustomProperty.VerticalCaptionGrabHandleHeight, out cachedVal ) )
				{
					// An explicit value of 0 counts as unset and resolves to 3. Any other stored
					// value, such as 5, is used as it is unless the style settings override it.
					cachedVal = StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.VerticalCaptionGrabHandleHeight,
						this.verticalCaptionGrabHandleHeight, 0, 3 );
				}

				return (int)cachedVal;
			}
		}		
		#endregion VerticalCaptionGrabHandleHeight

		#region HorizontalCaptionGrabHandleWidth

		/// <summary>
		/// Gets/sets a value indicating the handle extent to use when dragging a horizontal caption.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_HorizontalCaptionGrabHandleWidth")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(0)]
		public int HorizontalCaptionGrabHandleWidth
		{
			get
			{
				return this.horizontalCaptionGrabHandleWidth;
			}
			set
			{
				if (value != this.horizontalCaptionGrabHandleWidth)
				{

					if (value < 0)
						throw new ArgumentOutOfRangeException("value", value, SR.GetString("InvalidGrabHandleExtent"));

					this.horizontalCaptionGrabHandleWidth = value;

					if (!this.IsInitializing)
					{
						// The grab handle size changes caption layout both in the auto-hide flyout
						// and in the docked pane controls, so both are dirtied. This is skipped
						// during initialization, when the layout is built later anyway.
						this.InvalidateAutoHideControl(true, false);
						this.InvalidatePaneControls(true, false, true);
					}

					this.NotifyPropChange(PropertyIds.HorizontalCaptionGrabHandleWidth);
				}
			}
		}

		/// <summary>
		/// Resolved value of the <see cref="HorizontalCaptionGrabHandleWidth"/> property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int HorizontalCaptionGrabHandleWidthResolved
		{
			get
			{
				object cachedVal;
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CustomProperty.HorizontalCaptionGrabHandleWidth, out cachedVal ) )
				{
					// An explicit value of 0 counts as unset and resolves to 3. Any other stored
					// value, such as 5, is used as it is unless the style settings override it.
					cachedVal = StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.HorizontalCaptionGrabHandleWidth,
						this.horizontalCaptionGrabHandleWidth, 0, 3 );
				}

				return (int)cachedVal;
			}
		}		
		#endregion HorizontalCaptionGrabHandleWidth
		#endregion Misc Public Properties
	}
}
