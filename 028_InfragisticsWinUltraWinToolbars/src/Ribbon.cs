#region Using directives

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Notifications;
using Infragistics.Win.UIAutomation;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region Ribbon Class

	/// <summary>
	/// Represents the ribbon user interface.
	/// </summary>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.RibbonSettings"/>
	public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer, INotificationBadgeSettingsOwner, IProvideUIAutomation
	{
		#region Appearance Indexes

		/// <summary>
		/// These are slots in the shared appearance manager. Each appearance property must keep its
		/// own distinct index, or two properties would share one appearance object.
		/// </summary>
		private const int RibbonAreaAppearanceIndex = 0;
		private const int TabAreaAppearanceIndex = 1;
		private const int FileMenuButtonAppearanceIndex = 4;
		private const int FileMenuButtonHotTrackAppearanceIndex = 5;
		private const int FileMenuButtonActiveAppearanceIndex = 6;

		#endregion // Appearance Indexes

		#region Properties

		#region Public Properties

		#region ApplicationMenu2010

		/// <summary>
		/// Object that contains the appearance and behavior properties for the ApplicationMenu2010.
		/// </summary>
		/// <seealso cref="ApplicationMenu2010"/>
        /// <seealso cref="Ribbon.FileMenuButtonAppearance"/>
        /// <seealso cref="Ribbon.FileMenuButtonHotTrackAppearance"/>
        /// <seealso cref="Ribbon.FileMenuButtonActiveAppearance"/>
        /// <seealso cref="Ribbon.FileMenuButtonCaption"/>
        /// <seealso cref="Ribbon.FileMenuButtonCaptionVisible"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_Ribbon_P_ApplicationMenu2010")]
		[LocalizedCategory("LC_Behavior")]
		public ApplicationMenu2010 ApplicationMenu2010
		{
			get
			{
				// The menu is created on first access and hooked to SubObjectPropChangeHandler, so
				// its changes bubble up through this ribbon. Use HasApplicationMenu2010 to test
				// for it without creating it.
				if ( null == this.applicationMenu2010 )
				{
					this.applicationMenu2010 = new ApplicationMenu2010( this );
					this.applicationMenu2010.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.applicationMenu2010;
			}
		}

		#region ShouldSerialize/Reset ApplicationMenu2010

		/// <summary>
		/// ApplicationMenu2010 serialization method. Determines 
		/// whether or not we should serialize this object.
		/// </summary>
		/// <returns>True if this object should be serialized</returns>
		public bool ShouldSerializeApplicationMenu2010()
		{
			// The null test comes first, so checking serialization never creates the menu.
			return this.HasApplicationMenu2010 && this.applicationMenu2010.ShouldSerialize();
		}

        /// <summary>
        /// Resets the <see cref="ApplicationMenu2010"/> settings to default values.
        /// </summary>
		public void ResetApplicationMenu2010()
		{
			// Reset skips creation when the menu was never accessed, since there is nothing to
			// restore.
			if ( this.HasApplicationMenu2010 )
				this.ApplicationMenu2010.Reset();
		}

		internal bool HasApplicationMenu2010
		{
			get { return null != this.applicationMenu2010; }
		}

		#endregion //ShouldSerialize/Reset ApplicationMenu2010

		#endregion //ApplicationMenu2010

		#region GroupBorderStyle

        /// <summary>
        /// Returns or sets a value that determines decorative border assigned to the Ribbon's Groups.
        /// </summary>
        /// <remarks><para class="note"><b>Note:</b> This setting is only considers when the <see cref="ToolbarsManager.Style"/> is set to <b>'MicrosoftOffice2010'</b>.</para></remarks>
        /// <seealso cref="Ribbon.GroupBorderStyleResolved"/>
        /// <seealso cref="ToolbarStyle"/>
        /// <seealso cref="Infragistics.Win.UIElementBorderStyle"/>
        [LocalizedDescription("LD_Ribbon_P_GroupBorderStyle")]
        [LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle GroupBorderStyle
		{
			get { return this.groupBorderStyle; }
			set 
			{ 
				if ( value != this.groupBorderStyle )
				{
					this.groupBorderStyle = value;
					// The group border style affects measured metrics, so the metrics are dirtied
					// and group layouts invalidated before listeners are notified.
					this.Metrics.Dirty( RibbonMetricsFlags.GroupBorderStyle );
					this.InvalidateGroupLayouts(false);
					this.NotifyPropChange( PropertyIds.GroupBorderStyle );
				}
			}
		}

		#region ShouldSerialize/Reset GroupBorderStyle

		/// <summary>
		/// GroupBorderStyle serialization method. Determines 
		/// whether or not we should serialize this property.
		/// </summary>
		/// <returns>True if this object should be serialized</returns>
		public bool ShouldSerializeGroupBorderStyle()
		{
			// The comparison is done as integers against Default, so only a style other than
			// Default is persisted.
			return (int)UIElementBorderStyle.Default != (int)this.groupBorderStyle;
		}

		/// <summary>
		/// Resets the <see cref="GroupBorderStyle"/> property to its default value.
		/// </summary>
		public void ResetGroupBorderStyle()
		{
			this.GroupBorderStyle = UIElementBorderStyle.Default;
		}

		#endregion // ShouldSerialize/Reset GroupBorderStyle

		#endregion // GroupBorderStyle

		#region GroupBorderStyleResolved

        /// <summary>
        /// Gets the <see cref="UIElementBorderStyle"/> used to draw the Group border.
        /// </summary>
        /// <seealso cref="Ribbon.GroupBorderStyle"/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElementBorderStyle GroupBorderStyleResolved
		{
			get
			{
				// An explicit value always wins. The style-based fallback below only applies while
				// the value is Default.
				UIElementBorderStyle borderStyle = this.groupBorderStyle;

				if ( UIElementBorderStyle.Default == borderStyle )
				{

					// In high contrast mode, the Scenic, 2010, 2013 and 2007 styles use a solid
					// border so groups stay distinguishable. Styles not listed here fall through
					// and return Default.
					switch ( this.ToolbarsManager.StyleResolved )
					{
						case ToolbarStyle.ScenicRibbon:
						case ToolbarStyle.Office2010:
						case ToolbarStyle.Office2013:
							borderStyle = Utilities.IsHighContrast ? UIElementBorderStyle.Solid : UIElementBorderStyle.None;
							break;
						case ToolbarStyle.Office2007:
							borderStyle = Utilities.IsHighContrast ? UIElementBorderStyle.Solid : UIElementBorderStyle.Rounded1Etched;
							break;
						case ToolbarStyle.Office2003:
						case ToolbarStyle.WindowsVista:
						case ToolbarStyle.VisualStudio2005:
							borderStyle = UIElementBorderStyle.Rounded1;
							break;
						case ToolbarStyle.OfficeXP:
							borderStyle = UIElementBorderStyle.Etched;
							break;
						case ToolbarStyle.Office2000:
							borderStyle = UIElementBorderStyle.RaisedSoft;
							break;
					}

				}

				return borderStyle;
			}
		}

		#endregion //GroupBorderStyleResolved

		#region GroupSettings

        /// <summary>
        /// Returns an object containing settings that apply to the Ribbon's Group objects.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_Ribbon_P_GroupSettings")]
		[LocalizedCategory("LC_Behavior")]
		public RibbonGroupSettings GroupSettings
		{
			get
			{
				// Created lazily, like the other sub-objects. The change handler is attached once,
				// at creation.
				if ( null == this.groupSettings )
				{
					this.groupSettings = new RibbonGroupSettings( this );
					this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groupSettings;
			}
		}

		#region HasGroupSettings

		/// <summary>
		/// HasProperty. Returns true if the ribbon has had its GroupSettings property set.
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasGroupSettings
		{
			get { return null != this.groupSettings; }
		}

		#endregion // HasGroupSettings

		#region ShouldSerialize/Reset GroupSettings

		/// <summary>
		/// GroupSettings serialization method. Determines 
		/// whether or not we should serialize this object.
		/// </summary>
		/// <returns>True if this object should be serialized</returns>
		public bool ShouldSerializeGroupSettings()
		{
			// Reading the field directly keeps ShouldSerialize from instantiating default
			// settings.
			return ( null != this.groupSettings ) && this.groupSettings.ShouldSerialize();			
		}

        /// <summary>
        /// Resets the <see cref="GroupSettings"/> to their default values.
        /// </summary>
		public void ResetGroupSettings()
		{
			if ( null != this.groupSettings )
				this.groupSettings.Reset();
		}

		#endregion // ShouldSerialize/Reset GroupSettings

		#endregion // GroupSettings

		#region IsMinimized

        /// <summary>
        /// Returns or sets a value indicating if the <see cref="Ribbon"/> is currently <b>TabsOnly</b> mode.
        /// </summary>
        /// <remarks><para class="body">Setting this property to True has the same effect as setting the <see cref="DisplayMode"/> property to <b>TabsOnly</b>.</para></remarks>
        /// <seealso cref="Ribbon.DisplayMode"/>
        /// <seealso cref="Ribbon.DisplayModeResolved"/>
        [Obsolete( "This property has been deprecated. Use the 'DisplayMode' property.")]
		[LocalizedDescription("LD_Ribbon_P_IsMinimized")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool IsMinimized
		{
			get { return this.IsMinimized_Legacy; }
			set { this.IsMinimized_Legacy = value; }
		}

		internal bool IsMinimized_Legacy
		{
			// The legacy flag is derived from the resolved display mode, so it also reports true
			// when TabsOnly comes from resolution rather than an explicit setting.
			get { return this.DisplayModeResolved == RibbonDisplayMode.TabsOnly; }
			// Setting false always forces Normal, not Default. Any other explicit display mode is
			// therefore replaced.
			set { this.DisplayMode = value ? RibbonDisplayMode.TabsOnly : RibbonDisplayMode.Normal; }
		}

		#region ShouldSerialize/ResetIsMinimized

        /// <summary>
        /// Returns false.
        /// </summary>
        /// <returns>false</returns>
        [Browsable(false)]
        [EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeIsMinimized()
		{
			// This is never persisted, because DisplayMode carries the state. Writing both could
			// conflict on load.
			return false;
		}

		/// <summary>
		/// Resets <see cref="Ribbon.IsMinimized"/> property to its default value.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetIsMinimized()
		{
			// Reset goes through the legacy setter, so it sets DisplayMode to Normal.
			this.IsMinimized_Legacy = false;
		}

		#endregion // ShouldSerialize/ResetIsMinimized

		#endregion // IsMinimized

		#region NonInheritedContextualTabGroups

        /// <summary>
        /// Returns a collection of <see cref="ContextualTabGroup"/> objects for the tabs assigned directly to the <see cref="Ribbon"/> via its <see cref="Ribbon.Tabs"/> collection.
        /// </summary>
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NonInheritedContextualTabGroups NonInheritedContextualTabGroups
		{
			get 
			{
				if ( null == this.nonInheritedContextualTabGroups )
				{
					// The wrapper is created lazily over ContextualTabGroups, and its contents
					// come from that collection.
					this.nonInheritedContextualTabGroups = new NonInheritedContextualTabGroups( this.ContextualTabGroups );
				}

				return this.nonInheritedContextualTabGroups;
			}
		}

		#region ShouldSerialize/Reset NonInheritedContextualTabGroups

        /// <summary>
        /// NonInheritedContextualTabGroups serialization method. Determines whether or not we should serialize this object.
        /// </summary>
        /// <returns>True if this object should be serialized</returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeNonInheritedContextualTabGroups()
		{
			// These are persisted only when Tabs itself would be serialized and at least one group
			// is present. Groups are therefore never written without tabs.
			return this.ShouldSerializeTabs() && this.NonInheritedContextualTabGroups.Count > 0;
		}

        /// <summary>
        /// Resets the <see cref="NonInheritedContextualTabGroups"/> to their default values.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetNonInheritedContextualTabGroups()
		{
			this.NonInheritedContextualTabGroups.Clear();
		}

		#endregion // ShouldSerialize/Reset NonInheritedContextualTabGroups

		#endregion // NonInheritedContextualTabs

		#region NonInheritedTabs

        /// <summary>
        /// Returns a collection of <see cref="RibbonTab"/> objects for the tabs assigned directly to the <see cref="Ribbon"/> via its <see cref="Ribbon.Tabs"/> collection.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public NonInheritedRibbonTabs NonInheritedRibbonTabs
		{
			get 
			{
				if ( null == this.nonInheritedRibbonTabs )
				{
					// The wrapper is created lazily over Tabs. Reading this property creates the
					// Tabs collection if it does not exist yet.
					this.nonInheritedRibbonTabs = new NonInheritedRibbonTabs( this.Tabs );
				}

				return this.nonInheritedRibbonTabs;
			}
		}

		#region ShouldSerialize/Reset NonInheritedRibbonTabs

        /// <summary>
        /// NonInheritedRibbonTabs serialization method. Determines whether or not we should serialize this object.
        /// </summary>
        /// <returns>True if this object should be serialized</returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeNonInheritedRibbonTabs()
		{
			// This follows the same rule as the contextual groups: it is persisted only alongside
			// a non-empty Tabs collection.
			return this.ShouldSerializeTabs() && this.NonInheritedRibbonTabs.Count > 0;
		}

        /// <summary>
        /// Resets the <see cref="NonInheritedRibbonTabs"/> to their default values.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetNonInheritedRibbonTabs()
		{
			// Reading the property before Clear may create the wrappers and the underlying
			// collection.
			this.NonInheritedRibbonTabs.Clear();
		}

		#endregion // ShouldSerialize/Reset NonInheritedRibbonTabs

		#endregion // NonInheritedTabs

		#region QuickAccessToolbar

        /// <summary>
        /// Returns a reference to the quick access toolbar.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_Ribbon_P_QuickAccessToolbar")]
		[LocalizedCategory("LC_Behavior")]
		public QuickAccessToolbar QuickAccessToolbar
		{
			get
			{
				// The toolbar is created on first access and wired to the change handler. The
				// Has/ShouldSerialize/Reset members read the field so they do not create it.
				if ( null == this.quickAccessToolbar )
				{
					this.quickAccessToolbar = new QuickAccessToolbar( this );
					this.quickAccessToolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.quickAccessToolbar;
			}
		}

		#region HasQuickAccessToolbar

		internal bool HasQuickAccessToolbar
		{
			get { return null != this.quickAccessToolbar; }
		}

		#endregion // HasQuickAccessToolbar

		#region ShouldSerialize/Reset QuickAccessToolbar

		/// <summary>
		/// QuickAccessToolbar serialization method. Determines 
		/// whether or not we should serialize this object.
		/// </summary>
		/// <returns>True if this object should be serialized</returns>
		public bool ShouldSerializeQuickAccessToolbar()
		{
			return ( null != this.quickAccessToolbar ) && this.quickAccessToolbar.ShouldSerialize();			
		}

        /// <summary>
        /// Resets the <see cref="QuickAccessToolbar"/> to its default values.
        /// </summary>
		public void ResetQuickAccessToolbar()
		{
			if ( null != this.quickAccessToolbar )
			{
				this.quickAccessToolbar.Reset();
			}
		}

		#endregion // ShouldSerialize/Reset QuickAccessToolbar

		#endregion // QuickAccessToolbar

		#region TabAreaAppearance

        /// <summary>
        /// Returns or sets the appearance used for tab area of the ribbon.
        /// </summary>
        /// <remarks><para class="note"><b>Note:</b> This setting is only considers when the <see cref="ToolbarsManager.Style"/> is set to <b>'OfficeXP'</b>, <b>'Office2003'</b>, <b>'Office2007'</b>, <b>'Office2010'</b>, <b>'Office2013'</b> or <b>Windows7</b>.</para></remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Ribbon_P_TabAreaAppearance")]
		public AppearanceBase TabAreaAppearance
		{
			// The slot is read through the appearance manager. Has/ShouldSerialize/Reset use the
			// same index.
			get { return this.AppearanceManager.GetAppearance( TabAreaAppearanceIndex ); }
			set { this.AppearanceManager.SetAppearance( TabAreaAppearanceIndex, value ); }
		}

        /// <summary>
        /// Indicates if the object has a <see cref="Infragistics.Win.AppearanceBase"/> instance.
        /// </summary>
        /// <see cref="TabAreaAppearance"/>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasTabAreaAppearance
		{
			get { return this.AppearanceManager.HasAppearance( TabAreaAppearanceIndex ); }
		}

		#region ShouldSerialize/Reset TabAreaAppearance

		/// <summary>
		/// TabAreaAppearance serialization method. Determines 
		/// whether or not we should serialize this object.
		/// </summary>
		/// <returns>True if this object should be serialized</returns>
		protected bool ShouldSerializeTabAreaAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance( TabAreaAppearanceIndex );
		}

		/// <summary>
		/// Resets the appearance to its default settings.
		/// </summary>
		public void ResetTabAreaAppearance()
		{
			this.AppearanceManager.ResetAppearance( TabAreaAppearanceIndex );
		}

		#endregion // ShouldSerialize/Reset TabAreaAppearance

		#endregion // TabAreaAppearance

        #region ReservedKeyTipToolTipText

        #region Implementation

        /// <summary>
        /// Returns or sets the tool text for the Key Tip that is reserved.
        /// </summary>
        [Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_Ribbon_P_ReservedKeyTipToolTipText")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue( DefaultReservedKeyTipToolTipText )]
        public string ReservedKeyTipToolTipText
        {
            get { return this.reservedKeyTipToolTipText; }
            set 
            {
                // Setting an unchanged value is a no-op, so no property change is raised.
                if ( this.reservedKeyTipToolTipText != value )
                {
                    this.reservedKeyTipToolTipText = value;
                    this.NotifyPropChange( PropertyIds.ReservedKeyTipToolTipText );
                }
            }
        }

        /// <summary>
        /// Returns the value of the <see cref="ReservedKeyTipToolTipText"/> property.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public string ReservedKeyTipToolTipTextResolved
        {
            get
            {
                string retValue = this.ReservedKeyTipToolTipText;

                if ( null != retValue )
                    return retValue;

                // Null means use the localized default formatted with the application name. An
                // empty string is not null, so it is returned as is and shows no text.
                return string.Format( SR.GetString("DefaultReservedKeyTipToolTipText"), ToolbarsManagerUtilities.ApplicationName );
            }
        }
        #endregion // Implementation
        #endregion // ReservedKeyTipToolTipText

        #region ReservedKeyTipToolTipTitle

        #region Implementation

        /// <summary>
        /// Returns or sets the tool tip title for the Key Tip that is reserved.
        /// </summary>
        [LocalizedDescription("LD_Ribbon_P_ReservedKeyTipToolTipTitle")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue( DefaultReservedKeyTipToolTipTitle )]
        public string ReservedKeyTipToolTipTitle
        {
            get { return this.reservedKeyTipToolTipTitle; }
            set 
            {
                if ( this.reservedKeyTipToolTipTitle != value )
                {
                    this.reservedKeyTipToolTipTitle = value;
                    this.NotifyPropChange( PropertyIds.ReservedKeyTipToolTipTitle );
                }
            }
        }

        /// <summary>
        /// Returns the value of the <see cref="ReservedKeyTipToolTipTitle"/> property.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public string ReservedKeyTipToolTipTitleResolved
        {
            get
            {
                string retValue = this.ReservedKeyTipToolTipTitle;

                if ( null != retValue )
                    return retValue;

                // This uses the same null-only fallback as the tooltip text, filling in the
                // application name.
                return string.Format( SR.GetString("DefaultReservedKeyTipToolTipTitle"), ToolbarsManagerUtilities.ApplicationName );
            }
        }


        #endregion // Implementation
        #endregion // ReservedKeyTipToolTipTitle

        #region ReserveMenuBarKeyTips

        #region Implementation

        /// <summary>
        /// Returns or sets a value indicating whether to reserve KeyTips for the menubar items.
        /// </summary>
        [LocalizedDescription("LD_Ribbon_P_ReserveMenuBarKeyTips")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue( true )]
        public bool ReserveMenuBarKeyTips
        {
            get { return this.reserveMenuBarKeyTips; }
            set
            {
                // Notification is only raised on an actual change.
                if ( this.reserveMenuBarKeyTips != value )
                {
                    this.reserveMenuBarKeyTips = value;
                    this.NotifyPropChange( PropertyIds.ReserveMenuBarKeyTips );
                }
            }
        }

        #endregion // Implementation
        #endregion // ReserveMenuBarKeyTips

        #region RibbonAreaAppearance

        /// <summary>
        /// Returns or sets the appearance of the ribbon area.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Ribbon_P_RibbonAreaAppearance")]
		public AppearanceBase RibbonAreaAppearance
		{
			get { return this.AppearanceManager.GetAppearance( RibbonAreaAppearanceIndex ); }
			set { this.AppearanceManager.SetAppearance( RibbonAreaAppearanceIndex, value ); }
		}

		/// <summary>
		/// Indicates if the object has a <see cref="Infragistics.Win.AppearanceBase"/> instance.
		/// </summary>
		/// <see cref="RibbonAreaAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasRibbonAreaAppearance
		{
			get { return this.AppearanceManager.HasAppearance( RibbonAreaAppearanceIndex ); }
		}

        #region ShouldSerialize/Reset RibbonAreaAppearance

        /// <summary>
		/// RibbonAreaAppearance serialization method. Determines 
		/// whether or not we should serialize this object.
        /// </summary>
        /// <returns>True if this object should be serialized</returns>
        protected bool ShouldSerializeRibbonAreaAppearance()
        {
            return this.AppearanceManager.ShouldSerializeAppearance( RibbonAreaAppearanceIndex );
        }

        /// <summary>
        /// Resets the appearance to its default settings.
        /// </summary>
        public void ResetRibbonAreaAppearance()
        {
            this.AppearanceManager.ResetAppearance( RibbonAreaAppearanceIndex );
        }
        
        #endregion // ShouldSerialize/Reset RibbonAreaAppearance

		#endregion // RibbonAreaAppearance

		#region RibbonCustomizationProvider

        /// <summary>
        /// Returns of sets an object that implements the <see cref="IRibbonCustomizationProvider"/> interface. The provider can help control whether the end-user can show, hide, move or resize certain elements of the <see cref="Ribbon"/>.
        /// </summary>
        [LocalizedDescription("LD_Ribbon_P_RibbonCustomizationProvider")]
        public IRibbonCustomizationProvider RibbonCustomizationProvider
		{
			get { return this.ribbonCustomizationProvider; }
			set
			{
                // Assigning the same provider is a no-op, so it neither creates a restore point
                // nor raises a change notification.
                if (this.ribbonCustomizationProvider == value)
					return;
				
                this.ribbonCustomizationProvider = value;

                //Create restore point so that we don't cause an exception when applying of the restore point
                if (this.ribbonCustomizationProvider != null &&
                    this.ToolbarsManager != null &&
                    this.ToolbarsManager.IsDesignMode == false &&
                    this.ToolbarsManager.Initializing == false &&
                    this.ToolbarsManager.HasRestorePoint == false)
                {
                    this.ToolbarsManager.CreateRestorePoint();
                }

                this.NotifyPropChange(PropertyIds.RibbonCustomizationProvider);
			}
		}

		#region ShouldSerialize/Reset RibbonCustomizationProvider

		/// <summary>
		/// RibbonCustomizationProvider serialization method. Determines 
		/// whether or not we should serialize this property.
		/// </summary>
		/// <returns>True if this object should be serialized</returns>
		protected internal bool ShouldSerializeRibbonCustomizationProvider()
		{
			// Any attached provider is persisted, and reset returns it to null.
			return this.ribbonCustomizationProvider != null;
		}

        
        /// <summary>
		/// Resets the <see cref="RibbonCustomizationProvider"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRibbonCustomizationProvider()
		{
			// Reset goes through the setter, so listeners are notified when a provider was
			// attached.
			this.RibbonCustomizationProvider = null;
		}

		#endregion // ShouldSerialize/Reset RibbonCustomizationProvider

		#endregion // RibbonCustomizationProvider

		#region SelectedTab

        /// <summary>
        /// Returns or sets the currently selected <see cref="RibbonTab"/>.
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonTab SelectedTab
		{
			get { return this.selectedTab; }
			set
			{
				// A tab owned by another ribbon is rejected before any state changes. Null is
				// allowed and clears the selection.
				if ( value != null && value.Ribbon != this )
					throw new ArgumentException( SR.GetString( "RibbonTab_TabMemberOfDifferentRibbon" ) );

				// Reselecting the current tab does not raise a selection change. If the 2010
				// application menu is open, it is closed instead, so clicking the active tab
				// dismisses the backstage menu.
				if ( value != this.SelectedTab )
					this.SetSelectedTab( value, false );
				else if ( value != null && this.HasApplicationMenu2010 && 
					this.ApplicationMenu2010.IsOpen )
					this.ApplicationMenu2010.CloseDropDown();
			}
		}

		#endregion // SelectedTab	
	
		#region Tabs

        /// <summary>
        /// A collection of <see cref="RibbonTab"/> objects.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_Ribbon_P_Tabs")]
		[LocalizedCategory("LC_Behavior")]
		public RibbonTabCollection Tabs
		{
			get
			{
				// The collection is created lazily and its changes are forwarded through
				// SubObjectPropChangeHandler. It is hidden from designer serialization, because
				// NonInheritedRibbonTabs is what gets persisted.
				if ( null == this.tabs )
				{
					this.tabs = new RibbonTabCollection( this );
					this.tabs.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tabs;
			}
		}

		#region ShouldSerialize/Reset Tabs

		/// <summary>
		/// Tabs serialization method. Determines 
		/// whether or not we should serialize this object.
		/// </summary>
		/// <returns>True if this object should be serialized</returns>
		public bool ShouldSerializeTabs()
		{
			// An empty or never-created collection is not persisted.
			return null != this.tabs && this.tabs.Count > 0;
		}

		/// <summary>
		/// Resets the <see cref="Ribbon.Tabs"/> to their default values.
		/// </summary>
		public void ResetTabs()
		{

			// In design mode with inherited tabs, only the tabs added at this level are removed.
			// The list is walked backwards so RemoveAt does not shift the indexes still to be
			// visited. Inherited tabs stay, because they belong to the base form.
			if (this.IsDesignMode && hasInheritedTabs)
			{
				for (int i = tabs.Count - 1; i >= 0; i--)
					if (!tabs[i].Inherited)
						this.tabs.RemoveAt(i);
			}
			else
			{
				
				// The null check keeps Reset from creating the collection just to empty it.
				if (null != this.tabs)
					this.tabs.Clear();
			}
		}

		#endregion // ShouldSerialize/Reset Tabs

		#endregion // Tabs

		#region TabSettings

        /// <summary>
        /// Returns an object containing settings that apply to the Ribbon's tabs.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_Ribbon_P_TabSettings")]
		[LocalizedCategory("LC_Behavior")]
		public RibbonTabSettings TabSettings
		{
			get
			{
				// Created lazily with the change handler attached. The serialization checks below
				// read the field directly.
				if ( null == this.tabSettings )
				{
					this.tabSettings = new RibbonTabSettings( this );
					this.tabSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tabSettings;
			}
		}

		#region HasTabSettings

		/// <summary>
		/// HasProperty. Returns true if the ribbon has had its TabSettings property set.
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasTabSettings
		{
			get { return null != this.tabSettings; }
		}

		#endregion // HasTabSettings

		#region ShouldSerialize/Reset TabSettings

		/// <summary>
		/// TabSettings serialization method. Determines 
		/// whether or not we should serialize this object.
		/// </summary>
		/// <returns>True if this object should be serialized</returns>
		public bool ShouldSerializeTabSettings()
		{
			return ( null != this.tabSettings ) && this.tabSettings.ShouldSerialize();			
		}

        /// <summary>
        /// Resets the <see cref="TabSettings"/> to their default values.
        /// </summary>
		public void ResetTabSettings()
		{
			if ( null != this.tabSettings )
				this.tabSettings.Reset();
		}

		#endregion // ShouldSerialize/Reset TabSettings

		#endregion // TabSettings

		#region ToolbarsManager

        /// <summary>
        /// Returns the <see cref="UltraToolbarsManager"/> object that owns the instance of the <see cref="Ribbon"/>.
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
		}

		#endregion // ToolbarsManager

		#region Visible

        /// <summary>
        /// Returns or sets a value indicating whether the <see cref="Ribbon"/> is displayed.
        /// </summary>
        /// <remarks><para class="note"><b>Note:</b> This setting is only considers when the <see cref="ToolbarsManager.Style"/> is set to <b>'OfficeXP'</b>, <b>'Office2003'</b>, <b>'Office2007'</b>, <b>'Office2010'</b>, <b>'Office2013'</b> or <b>Windows7</b>.</para></remarks>
        [LocalizedDescription("LD_Ribbon_P_Visible")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( false )]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if ( value != this.visible )
				{
					// The visible flag cannot be changed once the manager has been merged.
					//
					if ( null != this.toolbarsManager && 
						( this.toolbarsManager.HasMdiParentManagerBeenSet || this.toolbarsManager.HasBeenMergedAtLeastOnce )
						)
						throw new InvalidOperationException(SR.GetString("RibbonNotSupportedWhenMerging"));

					// The ribbon may only be shown inside a Form. That Form must be top level, or
					// the code must be in design mode, where a form shown modeless is not top
					// level but must still display the ribbon. Hiding is never blocked here.
					if (value && this.toolbarsManager != null && this.toolbarsManager.Office2007UICompatibility && this.toolbarsManager.DockWithinContainer != null &&
						!(
							// If we're on a topLevel form then this is allowed. During design time, if you show the form modless
							// then we aren't top level but can display the ribbon.
							this.toolbarsManager.DockWithinContainer is Form && ( this.IsDesignMode || ((Form)this.toolbarsManager.DockWithinContainer).TopLevel )
						))
						throw new InvalidOperationException( SR.GetString("RibbonCannotBeShownInContainer") );

					// While the manager is initializing, this check is skipped. Properties may be
					// assigned in any order during load, and the view style may not be known yet.
					if ( value && null != this.toolbarsManager && !this.toolbarsManager.Initializing && !this.toolbarsManager.SupportsOffice2007ViewStyle )
						throw new InvalidOperationException(SR.GetString("LE_Exception_2"));

					bool oldEnforceOffice2007 = null != this.toolbarsManager ? this.toolbarsManager.EnforceOffice2007Resolution : false;
					// Both values are captured before the flag changes so that the transitions can
					// be compared afterwards. EnforceOffice2007Resolution and IsOnGlassArea may
					// both depend on this flag.
					bool oldGlassArea = this.IsOnGlassArea;

					// The setter has three guards above it: no merged or MDI-child manager, a
					// top-level Form (or design mode) when Office2007UICompatibility is on, and
					// view style support unless the manager is still initializing. If any guard
					// throws, the ribbon keeps its old state.
					this.visible = value;
					// Marks the cached ribbon metrics stale so that the next layout measures with
					// the new visibility.
					this.Metrics.Dirty( RibbonMetricsFlags.RibbonVisibility );

					bool newEnforceOffice2007 = null != this.toolbarsManager ? this.toolbarsManager.EnforceOffice2007Resolution : false;

					// With no manager both values are false, so this line is only reached when
					// toolbarsManager is non-null.
					if ( newEnforceOffice2007 != oldEnforceOffice2007 )
						this.toolbarsManager.OnEnforceOffice2007ResolutionChanged( );

					// Must invalidate the manager in case we are toggling
					// off whether we draw the tabArea.
					//
					if ( null != this.toolbarsManager )
						this.toolbarsManager.OnRibbonVisibleChanged();

					// If glass area needs to be invalidated.
					if ( null != this.toolbarsManager &&
						this.toolbarsManager.IsGlassSupportedResolved &&
						null != this.RibbonContainer &&
						ToolbarsManagerUtilities.ShouldToolbarsManagerRenderCustomGlassArea( this.toolbarsManager.FormDisplayStyleResolved ) )
					{
						((ISupportGlass)this.RibbonContainer).UpdateTransparentRegion();

						// On a form whose handle exists, SetWindowPos with SWP_FRAMECHANGED makes
						// Windows recalculate the non-client frame without moving, resizing or
						// reordering the window. The glass frame then matches the new ribbon
						// state.
						Form form = this.toolbarsManager.DockWithinContainer as Form;

						if ( null != form && form.IsHandleCreated )
							NativeWindowMethods.SetWindowPosApi(form.Handle, IntPtr.Zero, 0, 0, 0, 0, 
								(uint)(NativeWindowMethods.SWP.SWP_NOACTIVATE | NativeWindowMethods.SWP.SWP_FRAMECHANGED | NativeWindowMethods.SWP.SWP_NOMOVE | NativeWindowMethods.SWP.SWP_NOOWNERZORDER | NativeWindowMethods.SWP.SWP_NOREPOSITION |
								NativeWindowMethods.SWP.SWP_NOSIZE | NativeWindowMethods.SWP.SWP_NOZORDER));
					}
					else if ( oldGlassArea )
					{
						// This branch runs when glass is no longer rendered by the manager but the
						// ribbon was on the glass area before the change. The leftover transparent
						// region is cleared so it does not stay cut out of the dock area.
						UltraToolbarsDockArea container = this.RibbonContainer;

						if ( container != null )
							container.ResetTransparentRegion();
					}
						
					// Notification comes last, so listeners see the updated metrics, glass region
					// and frame.
					this.NotifyPropChange( PropertyIds.Visible );
				}

			}

		}

		internal bool VisibleResolved
		{
			get
			{
                // The resolved value is false when the flag is off, when there is no manager, or
                // when an MDI parent manager has been set. Otherwise the manager's view style
                // support decides.
                if ( this.visible && null != this.toolbarsManager && !this.toolbarsManager.HasMdiParentManagerBeenSet )
                {
                    bool retVal = this.toolbarsManager.SupportsOffice2007ViewStyle;

                    // When Office2007 resolution is enforced, the ribbon also needs a hosting Form
                    // that is top level or in design mode. Design mode is accepted from either the
                    // manager or the form's own site.
                    if (this.toolbarsManager.EnforceOffice2007Resolution)
					{
						// Form.Site may be null during the ctor so we cannot 
						// check for DesignMode without checking for a null site.
						//
						Form form = this.toolbarsManager.DockWithinContainer as Form;
							// Example: a non-top-level child form at run time, whose site is null
							// or not in design mode, resolves to false even with Visible set to
							// true.
							if (form == null ||
							(!form.TopLevel && !this.toolbarsManager.IsDesignMode &&
							(form.Site == null || !form.Site.DesignMode)))
                        retVal = false;
					}

                    return retVal;
                }

				return false;
			}
		}

		#endregion // Visible

        #region FileMenuButtonAppearance

        #region Implementation

        /// <summary>
        /// Returns or sets the appearance used for the File Menu Button in the <see cref="ToolbarStyle.Office2007"/> View Style.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [LocalizedDescription("LD_Ribbon_P_FileMenuButtonAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase FileMenuButtonAppearance
		{
			// FileMenuButton, hot-track and active appearances each use their own slot. They are
			// reset and serialized independently.
			get { return this.AppearanceManager.GetAppearance( FileMenuButtonAppearanceIndex ); }
			set { this.AppearanceManager.SetAppearance( FileMenuButtonAppearanceIndex, value ); }
		}

		/// <summary>
		/// Indicates if the object has a <see cref="Infragistics.Win.AppearanceBase"/> instance.
		/// </summary>
		/// <see cref="FileMenuButtonAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasFileMenuButtonAppearance
		{
			get { return this.AppearanceManager.HasAppearance( FileMenuButtonAppearanceIndex ); }
		}

		#region ShouldSerialize/Reset FileMenuButtonAppearance

		/// <summary>
		/// Resets the appearance to its default settings.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFileMenuButtonAppearance()
		{
			this.AppearanceManager.ResetAppearance( FileMenuButtonAppearanceIndex );
		}

		/// <summary>
		/// FileMenuButtonAppearance serialization method. Determines 
		/// whether or not we should serialize this object.
		/// </summary>
		/// <returns>True if this object should be serialized</returns>
		protected bool ShouldSerializeFileMenuButtonAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance( FileMenuButtonAppearanceIndex );
		}

		#endregion // ShouldSerialize/Reset FileMenuButtonAppearance

		#endregion // Implementation
		#endregion // FileMenuButtonAppearance

        #region FileMenuButtonHotTrackAppearance

        #region Implementation

        /// <summary>
        /// Returns or sets the appearance used for the File Menu Button when it is hot tracked in the <see cref="ToolbarStyle.Office2007"/> View Style.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [LocalizedDescription("LD_Ribbon_P_FileMenuButtonHotTrackAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase FileMenuButtonHotTrackAppearance
		{
			get { return this.AppearanceManager.GetAppearance( FileMenuButtonHotTrackAppearanceIndex ); }
			set { this.AppearanceManager.SetAppearance( FileMenuButtonHotTrackAppearanceIndex, value ); }
		}

		/// <summary>
		/// Indicates if the object has a <see cref="Infragistics.Win.AppearanceBase"/> instance.
		/// </summary>
		/// <see cref="FileMenuButtonHotTrackAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasFileMenuButtonHotTrackAppearance
		{
			get { return this.AppearanceManager.HasAppearance( FileMenuButtonHotTrackAppearanceIndex ); }
		}

		#region ShouldSerialize/Reset FileMenuButtonHotTrackAppearance

		/// <summary>
		/// Resets the appearance to its default settings.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFileMenuButtonHotTrackAppearance()
		{
			this.AppearanceManager.ResetAppearance( FileMenuButtonHotTrackAppearanceIndex );
		}

		/// <summary>
		/// FileMenuButtonHotTrackAppearance serialization method. Determines 
		/// whether or not we should serialize this object.
		/// </summary>
		/// <returns>True if this object should be serialized</returns>
		protected bool ShouldSerializeFileMenuButtonHotTrackAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance( FileMenuButtonHotTrackAppearanceIndex );
		}

		#endregion // ShouldSerialize/Reset FileMenuButtonHotTrackAppearance

		#endregion // Implementation
		#endregion // FileMenuButtonHotTrackAppearance

        #region FileMenuButtonActiveAppearance

        #region Implementation

        /// <summary>
        /// Returns or sets the appearance used for the File Menu Button when it is active, ie. has its dropdown menu displayed, in the <see cref="ToolbarStyle.Office2007"/> View Style.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [LocalizedDescription("LD_Ribbon_P_FileMenuButtonActiveAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase FileMenuButtonActiveAppearance
		{
			get { return this.AppearanceManager.GetAppearance( FileMenuButtonActiveAppearanceIndex ); }
			set { this.AppearanceManager.SetAppearance( FileMenuButtonActiveAppearanceIndex, value ); }
		}

		/// <summary>
		/// Indicates if the object has a <see cref="Infragistics.Win.AppearanceBase"/> instance.
		/// </summary>
		/// <see cref="FileMenuButtonActiveAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasFileMenuButtonActiveAppearance
		{
			get { return this.AppearanceManager.HasAppearance( FileMenuButtonActiveAppearanceIndex ); }
		}

		#region ShouldSerialize/Reset FileMenuButtonActiveAppearance

		/// <summary>
		/// Resets the appearance to its default settings.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFileMenuButtonActiveAppearance()
		{
			this.AppearanceManager.ResetAppearance( FileMenuButtonActiveAppearanceIndex );
		}

		/// <summary>
		/// FileMenuButtonActiveAppearance serialization method. Determines 
		/// whether or not we should serialize this object.
		/// </summary>
		/// <returns>True if this object should be serialized</returns>
		protected bool ShouldSerializeFileMenuButtonActiveAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance( FileMenuButtonActiveAppearanceIndex );
		}

		#endregion // ShouldSerialize/Reset FileMenuButtonActiveAppearance

		#endregion // Implementation
		#endregion // FileMenuButtonActiveAppearance

        #region FileMenuButtonCaption

        #region Implementation

        /// <summary>
        /// Returns or sets the caption to be displayed in the menu button specified on the style. For example, the <see cref="ToolbarStyle.Office2007"/> style has a File menu button that contains the caption.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [LocalizedDescription("LD_Ribbon_P_FileMenuButtonCaption")]
        [LocalizedCategory("LC_Behavior")]
		public string FileMenuButtonCaption
		{
			get
			{
				return this.fileMenuButtonCaption;
			}
			set
			{
				if ( this.fileMenuButtonCaption != value )
				{
					this.fileMenuButtonCaption = value;

                    // Reset the metrics in case the captions change which can affect the with for the button.
				    if ( this.Metrics != null )
					    this.Metrics.ResetCachedScenicApplicationMenuButtonWidth( );
				    		
					this.NotifyPropChange( PropertyIds.FileMenuButtonCaption );
				}
			}
		}

		#region ShouldSerialize/Reset FileMenuButtonCaption

		/// <summary>
		/// Resets the <see cref="FileMenuButtonCaption"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFileMenuButtonCaption()
		{
			// Null is the default. ShouldSerializeFileMenuButtonCaption treats any non-null value
			// as set, including an empty string.
			this.FileMenuButtonCaption = null;
		}

		/// <summary>
		/// FileMenuButtonCaption serialization method. Determines 
		/// whether or not we should serialize this object.
		/// </summary>
		/// <returns>True if this object should be serialized</returns>
		protected bool ShouldSerializeFileMenuButtonCaption()
		{
			return this.fileMenuButtonCaption != null;
		}

		#endregion // ShouldSerialize/Reset FileMenuButtonCaption

		#endregion // Implementation
		#endregion // FileMenuButtonCaption

        #region FileMenuButtonCaptionVisible

        #region Implementation

        /// <summary>
        /// Returns or sets a value that indicates whether the File Menu Button in <see cref="ToolbarStyle.Office2007"/> style should be displayed with a caption.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [LocalizedDescription("LD_Ribbon_P_FileMenuButtonCaptionVisible")]
        [LocalizedCategory("LC_Behavior")]
		public bool FileMenuButtonCaptionVisible
		{
			get
			{
				return this.fileMenuButtonCaptionVisible;
			}
			set
			{
				// Notification is only raised on an actual change. No metrics reset is done here,
				// unlike for the caption text.
				if ( this.fileMenuButtonCaptionVisible  != value )
				{
					this.fileMenuButtonCaptionVisible = value;
					
					this.NotifyPropChange( PropertyIds.FileMenuButtonCaptionVisible );
				}
			}
		}

		#region ShouldSerialize/Reset FileMenuButtonCaptionVisible

		/// <summary>
		/// Resets the <see cref="FileMenuButtonCaptionVisible"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFileMenuButtonCaptionVisible()
		{
			// The default is true, which matches ShouldSerializeFileMenuButtonCaptionVisible. Only
			// false is persisted.
			this.FileMenuButtonCaptionVisible = true;
		}

		/// <summary>
		/// FileMenuButtonCaptionVisible serialization method. Determines 
		/// whether or not we should serialize this object.
		/// </summary>
		/// <returns>True if this object should be serialized</returns>
		protected bool ShouldSerializeFileMenuButtonCaptionVisible()
		{
			return this.fileMenuButtonCaptionVisible != true;
		}

		#endregion // ShouldSerialize/Reset FileMenuButtonCaptionVisible

		#endregion // Implementation
		#endregion // FileMenuButtonCaptionVisible

        #region FileMenuButtonCaptionResolved

        #region Implementation

        /// <summary>
        /// Returns the caption to display on the File Menu Button in <see cref="ToolbarStyle.Office2007"/> style.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string FileMenuButtonCaptionResolved
		{
			get
			{
				// When the caption is hidden, the result is null in every style, even when a
				// caption has been assigned.
				if ( this.FileMenuButtonCaptionVisible == false )
					return null;

				string retVal = this.FileMenuButtonCaption;

				switch( this.Style )
				{
					case RibbonStyle.Scenic:
						break;
					case RibbonStyle.Office2010:
					case RibbonStyle.Office2013:
						// Only the Office2010 and Office2013 styles fill in the localized default
						// caption, and they do so for both null and empty strings. Scenic and
						// Fluent return the assigned caption unchanged, which may be null.
						if ( string.IsNullOrEmpty( retVal ) )
							retVal = SR.GetString( "DefaultCaptionForFileMenuButton" );
						break;
					case RibbonStyle.Fluent:
						break;
				}

				return retVal;
			}
		}

		#endregion // Implementation
		#endregion // FileMenuButtonCaptionResolved

		#endregion // Public Properties

		#endregion // Properties
    }
	#endregion // Ribbon Class
}
