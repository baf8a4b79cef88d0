namespace Infragistics.Win.UltraWinTabs
{
    #region Using directives

    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Infragistics.Shared;
    using Infragistics.Win;
    using System.Text;
    using System.Drawing.Design;
    using System.Drawing;
    using System.Drawing.Text;

    #endregion // Using directives	

    /// <summary>
    /// A class that exposes public properties for customizing the appearance and behavior of tabs.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TabSettings : SubObjectBase 
    {        
        #region Constructor
        
        /// <summary>
        /// Initializes an insance of the <see cref="TabSettings"/> class.
        /// </summary>
        public TabSettings()
        {
        }
        #endregion // Constructor

        #region Private Vars
        
        private AppearancesCollection appearances;
        /// <summary>
        /// These constants serve as field initializers, DefaultValue arguments, and the targets of
        /// Reset and ShouldSerialize, so changing one keeps all four in step.
        /// </summary>
        private const bool HotTrackingDefault						= true;
        private bool hotTracking							        = TabSettings.HotTrackingDefault;
        private AppearanceHolder tabAreaAppearanceHolder;
        private TabSizing tabSizing;
        private UIElementButtonStyle tabButtonStyle;
        private TabStyle tabStyle;
        private const bool ShowToolTipsDefault                      = true;
        private bool showToolTips                                   = TabSettings.ShowToolTipsDefault;
        private DefaultableBoolean autoSelect;
        private const int AutoSelectDelayDefault                    = 250;
        private int autoSelectDelay                                 = TabSettings.AutoSelectDelayDefault;
        private AppearanceHolder tabAppearanceHolder;
        private AppearanceHolder selectedTabAppearanceHolder;
        private AppearanceHolder hotTrackTabAppearanceHolder;
        private const TabLocation TabLocationDefault				= TabLocation.Top;
        private TabLocation tabLocation								= TabSettings.TabLocationDefault;
        private const bool ShowCloseButtonDefault					= false;
        private bool showCloseButton								        = TabSettings.ShowCloseButtonDefault;
        private const TabScrollButtons ScrollButtonsDefault         = TabScrollButtons.Automatic;
        private TabScrollButtons scrollButtons                      = TabSettings.ScrollButtonsDefault;
        private const bool ShowButtonSeparatorsDefault				= true;
        private bool showButtonSeparators							= TabSettings.ShowButtonSeparatorsDefault;
        private DefaultableInteger interTabSpacing;
        /// <summary>
        /// The default width of lTabPage.
        /// </summary>
        public const int TabWidthDefault                            = -1;
        /// <summary>
        /// -1 means no explicit width has been set.
        /// </summary>
        private int tabWidth                                        = TabSettings.TabWidthDefault;
        private CaptionOrientation captionOrientation;
        private UIElementButtonStyle buttonStyle;
        /// <summary>
        /// The default height value of the tabs.
        /// </summary>
        public const int TabHeightDefault							= -1;
        private int tabHeight                                       = TabSettings.TabHeightDefault;
        /// <summary>
        /// Size cannot be a const, so this default is static readonly. This property uses a
        /// ShouldSerialize/Reset pair instead of a DefaultValue attribute.
        /// </summary>
        private static readonly Size ImageSizeDefault               = new Size(16, 16);
        private const ScaleImage ScaleImageDefault					= ScaleImage.OnlyWhenNeeded;
        private ScaleImage scaleImage                               = TabSettings.ScaleImageDefault;
        private Size imageSize                                      = TabSettings.ImageSizeDefault;
        private const HotkeyPrefix HotKeyPrefixDefault              = HotkeyPrefix.None;
        private HotkeyPrefix hotkeyPrefix                           = TabSettings.HotKeyPrefixDefault;
        private ImageList imageList;
        private static readonly Size PaddingDefault					= new Size(2, 2);
        private Size padding                                        = TabSettings.PaddingDefault;
        private const ScrollArrowStyle ScrollArrowStyleDefault		= ScrollArrowStyle.VisualStudio;
        private ScrollArrowStyle scrollArrowStyle                   = TabSettings.ScrollArrowStyleDefault;
        private const int TabsPerRowDefault                         = 3;
        private int tabsPerRow                                      = TabSettings.TabsPerRowDefault;
        /// <summary>
        /// Defaut Maximum width tab will be of 
        /// </summary>
        internal const int MaxTabWidthDefault                       = 0;
        /// <summary>
        /// 0 is both the default and the lower bound enforced by MaxTabWidth.
        /// </summary>
        private int maxTabWidth = TabSettings.MaxTabWidthDefault;
        #endregion // Private Vars
	
        #region Public Properties
        /// <summary>
        /// Returns or sets the collection of appearances that the appearance properties of these settings are resolved against.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]  
        [Browsable(false)]
        [DefaultValue(null)]
        public virtual AppearancesCollection Appearances 
        {
            get
            {
                return this.appearances;
            }
            set
            {
                // This is a reference comparison. Assigning the same collection again raises no
                // notification.
                if ( this.appearances == value )
                    return;

                this.appearances = value;

                this.NotifyPropChange( TabPropertyIds.Appearances );
            }
        }
        /// <summary>
        /// Returns or sets a value that determines whether the appearance of elements is dependent on where the mouse is positioned.
        /// </summary>
        /// <value>A boolean indicating if hot tracking is enabled or not. The default is true.</value>
        [LocalizedDescription("LD_TabSettings_P_HotTracking")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(TabSettings.HotTrackingDefault)]
        public virtual bool HotTracking
        {
            get
            {
                return this.hotTracking;
            }

            set
            {
                // As in the other setters, a notification is raised only when the stored value
                // actually changes.
                if (this.hotTracking == value)
                    return;

                this.hotTracking = value;

                this.NotifyPropChange( TabPropertyIds.HotTracking);
            }
        }
        /// <summary>
        /// Returns the appearance used for the tab area.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_TabSettings_P_TabAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase TabAreaAppearance 
        {
            get
            {
                if (this.tabAreaAppearanceHolder == null)
                {
                    this.tabAreaAppearanceHolder = new AppearanceHolder();
                    this.tabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                // The collection is assigned again on every read, so the appearance resolves
                // against whatever Appearances holds now, even if it was replaced after the holder
                // was created.
                this.tabAreaAppearanceHolder.Collection = this.Appearances;

                return this.tabAreaAppearanceHolder.Appearance;
            }

            set
            {
                // A value is stored and a notification raised when there is no holder yet, the
                // holder holds no appearance, or the value differs. Assigning the appearance that
                // is already held does nothing.
                if ( this.tabAreaAppearanceHolder == null ||
                    !this.tabAreaAppearanceHolder.HasAppearance ||
                    value != this.tabAreaAppearanceHolder.Appearance )
                {
                    if ( this.tabAreaAppearanceHolder == null )
                    {
                        this.tabAreaAppearanceHolder = new AppearanceHolder();
                        this.tabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    // The collection is set before the appearance, so the new value is assigned to
                    // a holder that already points at the current Appearances.
                    this.tabAreaAppearanceHolder.Collection = this.Appearances;
                    this.tabAreaAppearanceHolder.Appearance = value;

                    this.NotifyPropChange( TabPropertyIds.TabAreaAppearance );
                }
            }
        }
        /// <summary>
        /// Indicates whether the property has a non-default value set.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]   
        [Browsable(false)]
		public bool HasTabAreaAppearance
		{
            get { return ( this.tabAreaAppearanceHolder != null && this.tabAreaAppearanceHolder.HasAppearance ); }
		}
		
        /// <summary>
        /// Indicates whether the TabAreaAppearance property should be persisted.
        /// </summary>
        /// <returns>True if the TabAreaAppearance property is not empty or not set to the default </returns>
		protected bool ShouldSerializeTabAreaAppearance()
		{
			// A holder can exist with no appearance (reading the getter creates one), so
			// HasTabAreaAppearance guards the holder's own check.
			return this.HasTabAreaAppearance && this.tabAreaAppearanceHolder.ShouldSerialize();
		}
		
        /// <summary>
        /// Resets the property to its default state.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTabAreaAppearance()
		{
			// A notification is raised only when there was an appearance to clear. Resetting an
			// empty or never-created holder is silent.
			if ( this.HasTabAreaAppearance )
			{
				this.tabAreaAppearanceHolder.Reset();
                this.NotifyPropChange( TabPropertyIds.TabAreaAppearance );
			}
		}
		/// <summary>
        /// Returns or sets a value that specifies if and how interactive tabs get auto-sized.
        /// </summary>
        /// <value>
        /// A valid enum value for the property. <b>Default</b> value is TabSizing.Default.
        /// </value>
        /// <remarks>
        /// <para class="body">TabSizing.Default resolves to TabSizing.AutoSize.</para>
        /// </remarks>
        /// <seealso cref="AutoSelect" />
        [LocalizedDescription("LD_TabSettings_P_TabSizing")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(TabSizing.Default)]
        public virtual TabSizing TabSizing 
        {
            get
            {
                return tabSizing;
            }

            set
            {
                if ( this.tabSizing == value )
                    return;

                // The equality check runs first, so assigning the current value returns before
                // validation. Undefined numeric casts of the enum throw.
                if (!Enum.IsDefined(typeof(TabSizing), value))
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof( TabSizing) );

                this.tabSizing = value;

                this.NotifyPropChange( TabPropertyIds.TabSizing );
            }
        }
        /// <summary>
        /// Returns the resolved value of the TabSizing property.
        /// </summary>
        /// <returns>The resolved value of the TabSizing property.</returns>
        [Browsable(false)]  
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]   
        public virtual TabSizing TabSizingResolved 
        {
            get
            {
                // Default is the only value replaced, and it becomes AutoSize. Every other value
                // is returned unchanged.
                TabSizing ts = this.TabSizing;

                if ( ts == TabSizing.Default )
                    ts = TabSizing.AutoSize;

                return ts;
            }
        }
        /// <summary>
        /// Returns or sets the ButtonStyle for visible interactive tabs.
        /// </summary>
        /// <value>
        /// A valid UIElementButtonStyle enum value. The default value is UIElementButtonStyle.Default.
        /// </value>
        [LocalizedDescription("LD_TabSettings_P_TabButtonStyle")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(UIElementButtonStyle.Default)]
        public virtual UIElementButtonStyle TabButtonStyle 
        {
            get
            {
                return tabButtonStyle;
            }

            set
            {
                if ( this.tabButtonStyle == value )
                    return;

                if (!Enum.IsDefined(typeof(UIElementButtonStyle), value))
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof( UIElementButtonStyle) );
			
                this.tabButtonStyle = value;

                this.NotifyPropChange( TabPropertyIds.TabButtonStyle );
            }
        }
        /// <summary>
        /// Returns or sets the style of appearance for visible Tab windows.
        /// </summary>
        /// <value>
        /// A valid TabStyle enum value. The default value is TabStyle.Default.
        /// </value>
        [LocalizedDescription("LD_TabSettings_P_TabStyle")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(TabStyle.Default)]
        public virtual TabStyle TabStyle 
        {
            get
            {
                return tabStyle;
            }

            set
            {
                if ( this.tabStyle == value )
                    return;

                if (!Enum.IsDefined(typeof(TabStyle), value))
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof( TabStyle) );

                this.tabStyle = value;

                this.NotifyPropChange( TabPropertyIds.TabStyle );
            }
        }

        /// <summary>
        /// Returns the resolved value of the Style property.
        /// </summary>
        /// <remarks>
        /// <para class="body">The Style property is invariably resolved to a value other than Default. Currently, the default style is VisualStudio.</para>
        /// </remarks>
        [Browsable(false)]  
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]   
        public virtual TabStyle TabStyleResolved 
        {
            get
            {
                // The result is never Default. For example, Default gives VisualStudio.
                if ( this.TabStyle == TabStyle.Default )
                    return TabStyle.VisualStudio;

                return this.TabStyle;
            }
        }
        /// <summary>
        /// Returns or sets a value that determines whether tool tips are shown.
        /// </summary>
        /// <value>
        /// True if ToolTips needs to be shown else false. Default is true.
        /// </value>
        [LocalizedDescription("LD_TabSettings_P_ShowToolTips")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(TabSettings.ShowToolTipsDefault)]
        public virtual bool ShowToolTips 
        {
            get
            {
                return showToolTips;
            }

            set
            {
                if ( this.showToolTips == value )
                    return;

                this.showToolTips = value;

                this.NotifyPropChange( TabPropertyIds.ShowToolTips );
            }
        }
        /// <summary>
        /// Returns or sets a value that determines whether tab is auto selected on focus.
        /// </summary>
        /// <value>
        /// This property determines whether tab get auto selected as per the Delay set by the user. <b>Default</b> behavior is specified by the tabsizing mode.
        /// </value>
        /// <remarks>
        /// <para class="body">
        /// DefaultableBoolean.True - Autoselect is enabled.
        /// </para>
        /// <para class="body">
        /// DefaultableBoolean.False - Autoselect is disabled.
        /// </para>
        /// 
        /// <para class="body">
        /// DefaultableBoolean.Default - Autoselect is enabled when the resolved tab sizing is Compressed.
        /// </para>
        /// </remarks>
        /// <seealso cref="AutoSelectDelay" />
        [LocalizedDescription("LD_TabSettings_P_AutoSelect")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(DefaultableBoolean.Default)]
        public virtual DefaultableBoolean AutoSelect 
        {
            get
            {
                return autoSelect;
            }

            set
            {
                if ( this.autoSelect == value )
                    return;

                this.autoSelect = value;

                this.NotifyPropChange( TabPropertyIds.AutoSelect );

            }
        }
        /// <summary>
        /// Returns true if the tab needs to be auto selectable on focus.
        /// </summary>
        [Browsable(false)]  
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]   
        public virtual bool AutoSelectResolved 
        {
            get
            {
                DefaultableBoolean autoSel = this.AutoSelect;
                // Default is turned into True only when the resolved sizing is Compressed. With
                // Default and any other sizing the result is false. For example, Default with
                // TabSizing.Default resolves through AutoSize and gives false.
                if (autoSel == DefaultableBoolean.Default && TabSizingResolved == TabSizing.Compressed)
                    autoSel = DefaultableBoolean.True;

                return  autoSel == DefaultableBoolean.True;
            }
        }
        /// <summary>
        /// The Delay in time for auto rotating tab on focus.
        /// </summary>
        /// <value>
        /// This property determines the Delay for Auto Rotation to take place. <b>Default</b> value is 250.
        /// </value>
        /// <seealso cref="AutoSelect" />
        [LocalizedDescription("LD_TabSettings_P_AutoSelectDelay")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(TabSettings.AutoSelectDelayDefault)]
        public virtual int AutoSelectDelay 
        {
            get
            {
                return autoSelectDelay;
            }

            set
            {
                if ( this.autoSelectDelay == value )
                    return;

                this.autoSelectDelay = value;

                this.NotifyPropChange( TabPropertyIds.AutoSelectDelay );
            }
        }
        /// <summary>
        /// Returns the appearance used for the tab being rendered.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_TabSettings_P_TabAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase TabAppearance 
        {
            get
            {
                if (this.tabAppearanceHolder == null)
                {
                    this.tabAppearanceHolder = new AppearanceHolder();
                    this.tabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                this.tabAppearanceHolder.Collection = this.Appearances;

                return this.tabAppearanceHolder.Appearance;
            }

            set
            {
                if ( this.tabAppearanceHolder == null ||
                    !this.tabAppearanceHolder.HasAppearance ||
                    value != this.tabAppearanceHolder.Appearance )
                {
                    if ( this.tabAppearanceHolder == null )
                    {
                        this.tabAppearanceHolder = new AppearanceHolder();
                        this.tabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.tabAppearanceHolder.Collection = this.Appearances;
                    this.tabAppearanceHolder.Appearance = value;

                    this.NotifyPropChange( TabPropertyIds.TabAppearance );
                }
            }
        }
        /// <summary>
        /// Indicates whether the property has a non-default value set.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]   
        [Browsable(false)]
		public bool HasTabAppearance
		{
            get { return ( this.tabAppearanceHolder != null && this.tabAppearanceHolder.HasAppearance ); }
		}
		
        /// <summary>
        /// Indicates whether the TabAppearance property should be persisted.
        /// </summary>
        /// <returns>True if the TabAppearance property is not empty or not set to the default </returns>
		protected bool ShouldSerializeTabAppearance()
		{
			return this.HasTabAppearance && this.tabAppearanceHolder.ShouldSerialize();
		}
		
        /// <summary>
        /// Resets the property to its default state.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTabAppearance()
		{
			if ( this.HasTabAppearance )
			{
				this.tabAppearanceHolder.Reset();
                this.NotifyPropChange( TabPropertyIds.TabAppearance );
			}
		}
        /// <summary>
        /// Returns the appearance used to display the text for the selected tab.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_TabSettings_P_SelectedTabAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase SelectedTabAppearance 
        {
            get
            {
                if (this.selectedTabAppearanceHolder == null)
                {
                    this.selectedTabAppearanceHolder = new AppearanceHolder();
                    this.selectedTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                this.selectedTabAppearanceHolder.Collection = this.Appearances;

                return this.selectedTabAppearanceHolder.Appearance;
            }

            set
            {
                if ( this.selectedTabAppearanceHolder == null ||
                    !this.selectedTabAppearanceHolder.HasAppearance ||
                    value != this.selectedTabAppearanceHolder.Appearance )
                {
                    if ( this.selectedTabAppearanceHolder == null )
                    {
                        this.selectedTabAppearanceHolder = new AppearanceHolder();
                        this.selectedTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.selectedTabAppearanceHolder.Collection = this.Appearances;
                    this.selectedTabAppearanceHolder.Appearance = value;

                    this.NotifyPropChange( TabPropertyIds.SelectedTabAppearance );
                }
            }
        }
        /// <summary>
        /// Indicates whether the property has a non-default value set.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]   
        [Browsable(false)]
		public bool HasSelectedTabAppearance
		{
            get { return ( this.selectedTabAppearanceHolder != null && this.selectedTabAppearanceHolder.HasAppearance ); }
		}
		
        /// <summary>
        /// Indicates whether the SelectedTabAppearance property should be persisted.
        /// </summary>
        /// <returns>True if the SelectedTabAppearance property is not empty or not set to the default </returns>
		protected bool ShouldSerializeSelectedTabAppearance()
		{
			return this.HasSelectedTabAppearance && this.selectedTabAppearanceHolder.ShouldSerialize();
		}
		
        /// <summary>
        /// Resets the property to its default state.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectedTabAppearance()
		{
			if ( this.HasSelectedTabAppearance )
			{
				this.selectedTabAppearanceHolder.Reset();
                this.NotifyPropChange( TabPropertyIds.SelectedTabAppearance );
			}
		}
		/// <summary>
        /// Returns the appearance of the tab when hot tracking is on.
        /// </summary>
        /// <value>
        /// The appearance object for the tab on hot track.
        /// </value>
        [LocalizedDescription("LD_TabSettings_P_HotTrackTabAppearance")]
        [LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase HotTrackTabAppearance
        {
            get
            {
                if ( this.hotTrackTabAppearanceHolder == null )
                {
                    this.hotTrackTabAppearanceHolder = new AppearanceHolder();
                    this.hotTrackTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                this.hotTrackTabAppearanceHolder.Collection = this.Appearances;

                return this.hotTrackTabAppearanceHolder.Appearance;
            }

            set
            {
                if ( this.hotTrackTabAppearanceHolder == null ||
                    !this.hotTrackTabAppearanceHolder.HasAppearance ||
                    value != this.hotTrackTabAppearanceHolder.Appearance )
                {
                    if ( this.hotTrackTabAppearanceHolder == null )
                    {
                        this.hotTrackTabAppearanceHolder = new AppearanceHolder();
                        this.hotTrackTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.hotTrackTabAppearanceHolder.Collection = this.Appearances;
                    this.hotTrackTabAppearanceHolder.Appearance = value;

                    this.NotifyPropChange( TabPropertyIds.HotTrackTabAppearance );
                }
            }
        }
        /// <summary>
        /// Indicates whether the property has a non-default value set.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasHotTrackTabAppearance
		{
			get { return ( this.hotTrackTabAppearanceHolder != null && this.hotTrackTabAppearanceHolder.HasAppearance ); }
		}
		
        /// <summary>
        /// Indicates whether the HotTrackTabAppearance property should be persisted.
        /// </summary>
        /// <returns>True if the HotTrackTabAppearance property is not empty or not set to the default </returns>
		protected bool ShouldSerializeHotTrackTabAppearance()
		{
			return this.HasHotTrackTabAppearance && this.hotTrackTabAppearanceHolder.ShouldSerialize();
		}
		
        /// <summary>
        /// Resets the property to its default state.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHotTrackTabAppearance()
		{
			if ( this.HasHotTrackTabAppearance )
			{
				this.hotTrackTabAppearanceHolder.Reset();
                this.NotifyPropChange( TabPropertyIds.HotTrackTabAppearance );
			}
		}
		
		/// <summary>
        /// Returns or sets a value that indicates the location of the tab.
        /// </summary>
        /// <value>
        /// <para class="body">A valid value of <seealso cref="TabLocation">enum</seealso></para>
		/// <para class="body">There are 4 Possible values for this property. The default value is TabLocation.Top. </para>
		/// <para class="body">TabLocation.Top - to show tabs at the top</para>
		/// <para class="body">TabLocation.Bottom - to show tabs at the bottom</para>
		/// <para class="body">TabLocation.Left - to show tabs on the left</para>
		/// <para class="body">TabLocation.Right - to show tabs on the right</para>
        /// </value>
        [LocalizedDescription("LD_TabSettings_P_TabLocation")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(TabSettings.TabLocationDefault)]
        public virtual TabLocation TabLocation
        {
            get
            {
                return tabLocation;
            }

            set
            {
                if ( this.tabLocation == value )
                    return;

                if (!Enum.IsDefined(typeof(TabLocation), value))
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof( TabLocation) );

                this.tabLocation = value;

                this.NotifyPropChange( TabPropertyIds.TabLocation );
            }
        }
        /// <summary>
        /// Returns or sets a value that indicates whether tabs should display a close button.
        /// </summary>
        /// <value>
        /// True if the close button needs to be displayed on the tab. False by default.
        /// </value>
        [LocalizedDescription("LD_TabSettings_P_ShowCloseButton")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(TabSettings.ShowCloseButtonDefault)]
        public virtual bool ShowCloseButton
        {
            get
            {
                return showCloseButton;
            }

            set
            {
                if ( this.showCloseButton == value )
                    return;

                this.showCloseButton = value;

                this.NotifyPropChange( TabPropertyIds.ShowCloseButton );
            }
        }
        /// <summary>
        /// Returns or sets a value that determines whether scroll buttons are shown.
        /// </summary>
        /// <value>
		/// <para class="body"> One of the <seealso cref="TabScrollButtons"/> enum values. Default is TabScrollButtons.Automatic.</para>
        /// </value>
        [LocalizedDescription("LD_TabSettings_P_ScrollButtons")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(TabSettings.ScrollButtonsDefault)]
        public virtual TabScrollButtons ScrollButtons 
        {
            get
            {
                return scrollButtons;
            }

            set
            {
                if ( this.scrollButtons == value )
                    return;

                if (!Enum.IsDefined(typeof(TabScrollButtons), value))
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof( TabScrollButtons) );

                this.scrollButtons = value;

                this.NotifyPropChange( TabPropertyIds.ScrollButtons );
            }
        }
        /// <summary>
        /// Returns or sets a value indicating whether the Tab will show the Separators for the visible interactive tabs.
        /// </summary>
        /// <value>
        /// A boolean value to show separators for the interactive tabs. Default is true.
        /// </value>
        [LocalizedDescription("LD_TabSettings_P_ShowButtonSeparators")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(TabSettings.ShowButtonSeparatorsDefault)]
        public virtual bool ShowButtonSeparators 
        {
            get
            {
                return showButtonSeparators;
            }

            set
            {
                if ( this.showButtonSeparators == value )
                    return;

                this.showButtonSeparators = value;

                this.NotifyPropChange( TabPropertyIds.ShowButtonSeparators );
            }
        }
        /// <summary>
        /// Returns or sets the spacing between tabs.
        /// </summary>
        [LocalizedDescription("LD_TabSettings_P_InterTabSpacing")]
        [LocalizedCategory("LC_Appearance")]
        public virtual DefaultableInteger InterTabSpacing 
        {
            get
            {
                return this.interTabSpacing;
            }

            set
            {
                if ( this.interTabSpacing == value )
                    return;

                this.interTabSpacing = value;
				
                this.NotifyPropChange( TabPropertyIds.InterTabSpacing );

            }
        }
        
        /// <summary>
        /// Indicates whether the property should be serialized by the code-serializer in the InitilaizeComponent method.
        /// </summary>
        /// <returns>True if the InterTabSpacing property is not set to the default.</returns>
        protected virtual bool ShouldSerializedInterTabSpacing()
        {
            // Spacing is persisted only when it is not DefaultableInteger.Default.
            return ! this.interTabSpacing.IsDefault;
        }

        /// <summary>
        /// Resets the property to its default state.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetInterTabSpacing()
		{
            // The reset goes through the property setter, so listeners are notified when the value
            // changes.
            this.InterTabSpacing = DefaultableInteger.Default;
		}
		
        /// <summary>
        /// Returns or sets value that specifies the width of the tabs.
        /// </summary>
        /// <value>
        /// Integer value to specify the widh. Default is -1. 
        /// </value>
        [LocalizedDescription("LD_TabSettings_P_TabWidth")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(TabSettings.TabWidthDefault)]
        public virtual int TabWidth 
        {
            get
            {
                return tabWidth;
            }

            set
            {
                if ( this.tabWidth == value )
                    return;

                // -1 is the "not set" default and is allowed, as is 0. Only values below -1 are
                // rejected.
                if (value < -1)
                    throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_161")); 
				
                this.tabWidth = value;

                this.NotifyPropChange( TabPropertyIds.TabWidth );
            }
        }
        /// <summary>
        /// Returns or sets the orientation of the Tab caption. The default orientation is horizontal for Top and Bottom TabLocations and vertical for Left and Right TabLocations.
        /// </summary>
        /// <value>
        /// <para class="body">A valid value of <seealso cref="CaptionOrientation">enum</seealso>. The default value is CaptionOrientation.Default.</para>
        /// </value>
        [LocalizedDescription("LD_TabSettings_P_CaptionOrientation")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(CaptionOrientation.Default)]
        public virtual CaptionOrientation CaptionOrientation 
        {
            get
            {
                return captionOrientation;
            }

            set
            {
                if ( this.captionOrientation == value )
                    return;

                if (!Enum.IsDefined(typeof(CaptionOrientation), value))
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof( CaptionOrientation) );

                this.captionOrientation = value;

                this.NotifyPropChange( TabPropertyIds.CaptionOrientation );
            }
        }
        /// <summary>
        /// Returns the resolved value of the CaptionOrientation property.
        /// </summary>
        /// <returns>The resolved value of the CaptionOrientation property.</returns>
        [Browsable(false)]  
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]   
        public CaptionOrientation CaptionOrientationResolved
        {
            get 
            {
                CaptionOrientation captionOrientation = this.CaptionOrientation;

                // Explicit Horizontal... values are returned unchanged. The Default... values are
                // relative to the tab location. For example, DefaultPlus90 with tabs on the Left
                // gives Horizontal, and on the Right gives HorizontalPlus180.
                switch (captionOrientation)
                {
                    case CaptionOrientation.Horizontal:
                    case CaptionOrientation.HorizontalPlus90:
                    case CaptionOrientation.HorizontalPlus180:
                    case CaptionOrientation.HorizontalPlus270:
                        return CaptionOrientation;
                    case CaptionOrientation.Default:
                        // Default gives horizontal text for Top and Bottom, reads upward (270) for
                        // Left and downward (90) for Right.
                        switch (this.TabLocation)
                        {
                            case TabLocation.Top:
                                return UltraWinTabs.CaptionOrientation.Horizontal;
                            case TabLocation.Bottom:
                                return UltraWinTabs.CaptionOrientation.Horizontal;
                            case TabLocation.Left:
                                return UltraWinTabs.CaptionOrientation.HorizontalPlus270;
                            case TabLocation.Right:
                                return UltraWinTabs.CaptionOrientation.HorizontalPlus90;
                        }
                        break;
                    case CaptionOrientation.DefaultPlus90:
                        switch (this.TabLocation)
                        {
                            case TabLocation.Top:
                                return UltraWinTabs.CaptionOrientation.HorizontalPlus90;
                            case TabLocation.Bottom:
                                return UltraWinTabs.CaptionOrientation.HorizontalPlus90;
                            case TabLocation.Left:
                                return UltraWinTabs.CaptionOrientation.Horizontal;
                            case TabLocation.Right:
                                return UltraWinTabs.CaptionOrientation.HorizontalPlus180;
                        }
                        break;
                    case CaptionOrientation.DefaultPlus180:
                        switch (this.TabLocation)
                        {
                            case TabLocation.Top:
                                return UltraWinTabs.CaptionOrientation.HorizontalPlus180;
                            case TabLocation.Bottom:
                                return UltraWinTabs.CaptionOrientation.HorizontalPlus180;
                            case TabLocation.Left:
                                return UltraWinTabs.CaptionOrientation.HorizontalPlus90;
                            case TabLocation.Right:
                                return UltraWinTabs.CaptionOrientation.HorizontalPlus270;
                        }
                        break;
                    case CaptionOrientation.DefaultPlus270:
                        switch (this.TabLocation)
                        {
                            case TabLocation.Top:
                                return UltraWinTabs.CaptionOrientation.HorizontalPlus270;
                            case TabLocation.Bottom:
                                return UltraWinTabs.CaptionOrientation.HorizontalPlus270;
                            case TabLocation.Left:
                                return UltraWinTabs.CaptionOrientation.HorizontalPlus180;
                            case TabLocation.Right:
                                return UltraWinTabs.CaptionOrientation.Horizontal;
                        }
                        break;
                }

                // Reached only when no case above returned, such as a location outside the four
                // handled ones, so the result then falls back to Horizontal.
                return UltraWinTabs.CaptionOrientation.Horizontal;
            }
        }
        /// <summary>
        /// Returns whether the tabs are vertical based on the location of the tabs.
        /// </summary>
        [Browsable(false)]  
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool IsVerticalTab
        {
            get
            {
                TabLocation tabLocation = this.TabLocation;

                // This depends only on the location, not on the caption orientation.
                if (tabLocation == TabLocation.Left || tabLocation == TabLocation.Right)
                    return true;

                return false;
            }
        }
        /// <summary>
        /// Returns whether the tab captions are vertical based on the resolved caption orientation.
        /// </summary>
        [Browsable(false)]  
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool IsVerticalCaption
        {
            get
            {
                CaptionOrientation captionOrientation = CaptionOrientationResolved;

                // True for a quarter turn in either direction. Horizontal and HorizontalPlus180
                // run along the tab.
                if (captionOrientation == UltraWinTabs.CaptionOrientation.HorizontalPlus90 || captionOrientation == UltraWinTabs.CaptionOrientation.HorizontalPlus270)
                    return true;

                return false;
            }
        }
        /// <summary>
        /// Returns whether the string of text is actually flipped based on the caption orientation.
        /// </summary>
        [Browsable(false)]  
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected internal bool IsRotatedCaption
        {
            get
            {
                CaptionOrientation captionOrientation = CaptionOrientationResolved;

                // True for 180 and 270, the two orientations whose text runs in reverse.
                // HorizontalPlus90 is vertical but not rotated, so this and IsVerticalCaption can
                // differ.
                if (captionOrientation == UltraWinTabs.CaptionOrientation.HorizontalPlus180 || captionOrientation == UltraWinTabs.CaptionOrientation.HorizontalPlus270)
                    return true;

                return false;
            }
        }
        /// <summary>
        /// Returns or sets the style of appearance for visible interactive tabs.
        /// </summary>
        /// <value>
        /// A valid <see cref="UIElementButtonStyle"/> enum value. Default is UIElementButtonStyle.Default.
        /// </value>
        [LocalizedDescription("LD_TabSettings_P_ButtonStyle")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(UIElementButtonStyle.Default)]
        public virtual UIElementButtonStyle ButtonStyle 
        {
            get
            {
                return this.buttonStyle;
            }

            set
            {
                if ( this.buttonStyle == value )
                    return;

                if (!Enum.IsDefined(typeof(UIElementButtonStyle), value))
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof( UIElementButtonStyle) );
			
                this.buttonStyle = value;

                this.NotifyPropChange( TabPropertyIds.ButtonStyle );
            }
        }
        /// <summary>
        /// Returns or sets the height of the tabs.
        /// </summary>
        /// <value>
        /// Default value is -1
        /// </value>
        [LocalizedDescription("LD_TabSettings_P_TabHeight")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(TabHeightDefault)]
        public virtual int TabHeight 
        {
            get
            {
                return tabHeight;
            }

            set
            {
                if ( this.tabHeight == value )
                    return;
			
                // The same range as TabWidth: -1 means not set, and values from 0 upward are
                // explicit heights.
                if (value < -1)
                    throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_161")); 
				
                this.tabHeight = value;

                this.NotifyPropChange( TabPropertyIds.TabHeight );
            }
        }
        internal bool IsTabHeightSet 
        { 
            get
            {
                // Any value other than -1, including 0, counts as set.
                return this.TabHeight != TabHeightDefault;
            }
        }
        /// <summary>
        /// Returns or sets a value that indicates whether images should be scaled to fit.
        /// </summary>
        /// <value>
        /// The value of the property depicts when the image is scaled to fit the tab size. ScaleImage.OnlyWhenNeeded is the default value of the property. For other possiblities refer to <see cref="ScaleImage"/>
        /// </value>
        [LocalizedDescription("LD_TabSettings_P_ScaleImages")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(ScaleImageDefault)]
        public virtual ScaleImage ScaleImages 
        {
            get
            {
                return scaleImage;
            }

            set
            {
                if ( this.scaleImage == value )
                    return;

                if (!Enum.IsDefined(typeof(ScaleImage), value))
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof( ScaleImage) );
			
                this.scaleImage = value;

                this.NotifyPropChange( TabPropertyIds.ScaleImages );
            }
        }
        /// <summary>
        /// Returns or sets the size of the Image displayed on a tab.
        /// </summary>
        /// <value>
        /// Default is 16 by 16.
        /// </value>
        [LocalizedDescription("LD_TabSettings_P_ImageSize")]
        [LocalizedCategory("LC_Appearance")]
        public virtual Size ImageSize 
        {
            get
            {
                return this.imageSize;
            }

            set
            {
                if ( this.imageSize == value )
                    return;
			
                if (value.Width < 0 || value.Width < 0)
                    throw new NotSupportedException(SR.GetString("LE_NotSupportedException_162")); 
				
                this.imageSize = value;

                this.NotifyPropChange( TabPropertyIds.ImageSize );
            }
        }

        /// <summary>
        /// Indicates whether the property value is different from its default value.
        /// </summary>
        protected virtual bool ShouldSerializedImageSize()
        {
            // Size cannot appear in a DefaultValue attribute, so persistence is decided here by
            // comparing with 16 x 16.
            return this.ImageSize != ImageSizeDefault;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetImageSize()
        {
            // The reset goes through the setter, so a notification is raised only if the size was
            // not already 16 x 16.
            this.ImageSize = ImageSizeDefault;
        }
        /// <summary>
        /// Returns the value of the Hotkey prefix. This determines if the character perceding the mnemonic is displayed?
        /// </summary>
		/// <value>
		/// Default is HotkeyPrefix.None. The value to this property is set using HotkeyPrefix enum.
		/// </value>
        [LocalizedDescription("LD_TabSettings_P_HotkeyPrefix")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(HotKeyPrefixDefault)]
        public virtual HotkeyPrefix HotkeyPrefix 
        {
            get
            {
                return hotkeyPrefix;
            }

            set
            {
                if ( this.hotkeyPrefix == value )
                    return;
			
                if (!Enum.IsDefined(typeof(HotkeyPrefix), value))
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof( HotkeyPrefix) );
			
                this.hotkeyPrefix = value;

                this.NotifyPropChange( TabPropertyIds.HotkeyPrefix );
            }
        }
        /// <summary>
        /// Returns or sets the ImageList from which an icon is obtained for use on Tab pages.
        /// </summary>
        /// <value>
        /// This property determines the imagelist to be used for retreving the images. <b>Default</b> value is null.
        /// </value>
        [LocalizedDescription("LD_TabSettings_P_ImageList")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(null)]
        public virtual ImageList ImageList 
        {
            get
            {
                return this.imageList;
            }

            set
            {
                if ( this.imageList == value )
                    return;

                this.imageList = value;

                this.NotifyPropChange( TabPropertyIds.ImageList );
            }
        }
        /// <summary>
        /// Returns or sets the style of the scroll arrows.
        /// </summary>
        /// <value>
        /// This property determines the styling of the scroll arrows. Default is ScrollArrowStyle.VisualStudio.
        /// </value>
        [LocalizedDescription("LD_TabSettings_P_ScrollArrowStyle")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(ScrollArrowStyleDefault)]
        public virtual ScrollArrowStyle ScrollArrowStyle 
        {
            get
            {
                return scrollArrowStyle;
            }

            set
            {
                if ( this.scrollArrowStyle == value )
                    return;
			
                if (!Enum.IsDefined(typeof(ScrollArrowStyle), value))
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof( ScrollArrowStyle) );
			
                this.scrollArrowStyle = value;

                this.NotifyPropChange( TabPropertyIds.ScrollArrowStyle );
            }
        }
        /// <summary>
        /// Returns or sets the padding of the tabs.
        /// </summary>
        /// <value> The padding size.<b>Default</b>value is 2 and 2.</value> 
        [LocalizedDescription("LD_TabSettings_P_Padding")]
        [LocalizedCategory("LC_Appearance")]
        public virtual Size Padding 
        {
            get
            {
                return this.padding;
            }

            set
            {
                if ( this.padding == value )
                    return;
			
                if (value.Width < 0 || value.Width < 0)
                    throw new NotSupportedException(SR.GetString("LE_NotSupportedException_163")); 
				
                this.padding = value;

                this.NotifyPropChange( TabPropertyIds.Padding );
            }
        }
        /// <summary>
        /// Indicates whether the property value is different from its default value.
        /// </summary>
        protected virtual bool ShouldSerializedPadding()
        {
            // Padding is persisted only when it differs from 2 x 2.
            return this.Padding != PaddingDefault;
        }
        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetPadding()
        {
            // The reset goes through the setter, so a notification is raised only if the padding
            // was not already 2 x 2.
            this.Padding = PaddingDefault;
        }
        /// <summary>
        /// Returns or sets a value that indicates how the tabs will be rendered in regards to rows.
        /// </summary>
        /// <value>
        /// Default value would be 3.
        /// </value>
        [LocalizedDescription("LD_TabSettings_P_TabsPerRow")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(TabsPerRowDefault)]
        public virtual int TabsPerRow 
        {
            get
            {
                return tabsPerRow;
            }

            set
            {
                if ( this.tabsPerRow == value )
                    return;

                // At least one tab per row is required, so 0 and negatives throw.
                if(value < 1)
                    throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_164")); 
			
                this.tabsPerRow = value;

                this.NotifyPropChange( TabPropertyIds.TabsPerRow );
            }
        }

		
        /// <summary>
        /// Indicate the Maximum width a tab would be of
        /// </summary>
        [LocalizedDescription("LD_TabSettings_P_MaxTabWidth")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(MaxTabWidthDefault)]
        public virtual int MaxTabWidth 
        {
            get
            {
                return maxTabWidth;
            }

            set
            {
                if ( this.maxTabWidth == value )
                    return;

                // 0 is the default and the smallest allowed value. Negative widths throw.
                if(value < MaxTabWidthDefault)
                    throw new ArgumentOutOfRangeException("value", value, "MaxTabWidth must be at least " + MaxTabWidthDefault); 
			
                this.maxTabWidth = value;

                this.NotifyPropChange( TabPropertyIds.MaxTabWidth );
            }
        }
        #endregion // Public Properties
		

        #region SubObjectPropChanged

        /// <summary>
        /// Invoked when a sub object that this object is responsible for managing notifies us of a property change.
        /// </summary>
        /// <param name="propChange">Object that contains information about what sub object changed and what specific property on the sub object changed.</param>
        /// <remarks>
		/// <p class="body">Changes to one of the tab appearances are passed on as a change of the corresponding appearance property.</p>
        /// </remarks>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Each appearance holder is matched through its RootAppearance, so a change inside a
            // holder's appearance is passed on under that appearance's property id together with
            // the original change info. The Has... check comes first so that a holder that was
            // never created, or holds no appearance, is not read. Only the first match is passed
            // on.
            if ( this.HasTabAreaAppearance && propChange.Source == this.tabAreaAppearanceHolder.RootAppearance )
                this.NotifyPropChange( TabPropertyIds.TabAreaAppearance, propChange );
            else if ( this.HasHotTrackTabAppearance && propChange.Source == this.hotTrackTabAppearanceHolder.RootAppearance )
                this.NotifyPropChange( TabPropertyIds.HotTrackTabAppearance, propChange );
            else if ( this.HasSelectedTabAppearance && propChange.Source == this.selectedTabAppearanceHolder.RootAppearance )
                this.NotifyPropChange( TabPropertyIds.SelectedTabAppearance, propChange );
            else if ( this.HasTabAppearance && propChange.Source == this.tabAppearanceHolder.RootAppearance )
                this.NotifyPropChange( TabPropertyIds.TabAppearance, propChange );

			 // The base handler always runs after the mapping above, whether or not one of the
			 // four holders matched.
			 base.OnSubObjectPropChanged(propChange);
        }

        #endregion // SubObjectPropChanged

        #region Reset

        /// <summary>
        /// Restores a single value type property to its default value and restores a reference type property to null. 
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        public virtual void Reset()
        {
            // Every assignment goes through its property setter, so each property that actually
            // changes raises its own notification, and properties already at their default stay
            // silent. The appearance resets notify only when an appearance was held.
            this.HotTracking							= TabSettings.HotTrackingDefault;
            this.ResetHotTrackTabAppearance();
            this.ResetImageSize();
			this.ResetInterTabSpacing();
            this.ResetPadding();
            this.ResetSelectedTabAppearance();
            this.ResetTabAppearance();
            this.ResetTabAreaAppearance();
			this.ResetTag();
			this.TabSizing								= TabSizing.Default;
			this.TabButtonStyle							= UIElementButtonStyle.Default;
			this.TabStyle								= TabStyle.Default;
			this.AutoSelect								= DefaultableBoolean.Default;
			this.AutoSelectDelay						= TabSettings.AutoSelectDelayDefault;
			this.ShowToolTips							= TabSettings.ShowToolTipsDefault;
			this.TabLocation							= TabSettings.TabLocationDefault;
			this.ShowCloseButton						= TabSettings.ShowCloseButtonDefault;
			this.ShowButtonSeparators					= TabSettings.ShowButtonSeparatorsDefault;
			this.ScrollButtons							= TabSettings.ScrollButtonsDefault;
			this.TabWidth								= TabSettings.TabWidthDefault;
			this.CaptionOrientation						= CaptionOrientation.Default;
			this.ButtonStyle							= UIElementButtonStyle.Default;
			this.TabHeight								= TabSettings.TabHeightDefault;
			this.ScaleImages							= TabSettings.ScaleImageDefault;
			this.HotkeyPrefix							= TabSettings.HotKeyPrefixDefault;
			this.ImageList								= null;
			this.ScrollArrowStyle						= TabSettings.ScrollArrowStyleDefault;
			this.TabsPerRow								= TabSettings.TabsPerRowDefault;
			this.MaxTabWidth								= TabSettings.MaxTabWidthDefault;
        }

        #endregion // Reset

        #region ShouldSerialize

        /// <summary>
        /// Returns true if one or more properties have been set as non-default.
        /// </summary>
        /// <returns>True if one or more properties have been set as non-default.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        public virtual bool ShouldSerialize()
        {
				// The checks are combined with ||, so evaluation stops at the first non-default
				// value. Each appearance takes part only through its ShouldSerialize method, so a
				// holder that exists but has no appearance does not count as a change.
				return
					this.HotTracking != TabSettings.HotTrackingDefault ||
					this.ShouldSerializeTabAreaAppearance() ||
					this.TabSizing != TabSizing.Default ||
					this.TabButtonStyle != UIElementButtonStyle.Default ||
					this.TabStyle != TabStyle.Default ||
					this.ShowToolTips != TabSettings.ShowToolTipsDefault ||
					this.AutoSelect != DefaultableBoolean.Default ||
					this.AutoSelectDelay != TabSettings.AutoSelectDelayDefault ||
					this.ShouldSerializeTabAppearance() ||
					this.ShouldSerializeSelectedTabAppearance() ||
					this.ShouldSerializeHotTrackTabAppearance() ||
					this.TabLocation != TabSettings.TabLocationDefault ||
					this.ShowCloseButton != TabSettings.ShowCloseButtonDefault ||
					this.ScrollButtons != TabSettings.ScrollButtonsDefault ||
					this.ShowButtonSeparators != TabSettings.ShowButtonSeparatorsDefault ||
					this.ShouldSerializedInterTabSpacing() ||
					this.TabWidth != TabSettings.TabWidthDefault ||
					this.CaptionOrientation != CaptionOrientation.Default ||
					this.ButtonStyle != UIElementButtonStyle.Default ||
					this.TabHeight != TabSettings.TabHeightDefault ||
					this.ScaleImages != TabSettings.ScaleImageDefault ||
					this.ShouldSerializedImageSize() ||
					this.HotkeyPrefix != TabSettings.HotKeyPrefixDefault ||
					this.ImageList != null ||
					this.ScrollArrowStyle != TabSettings.ScrollArrowStyleDefault ||
					this.ShouldSerializedPadding() ||
					this.TabsPerRow != TabSettings.TabsPerRowDefault ||
					this.MaxTabWidth != TabSettings.MaxTabWidthDefault;
        }

        #endregion // ShouldSerialize    
    }
}
