namespace Infragistics.Win.UltraWinDock
{
    using Infragistics.Win.UltraWinTabs;

    /// <summary>
    /// The settings for a dockable tab group which override the <see cref="DockableGroupPaneBase"/> settings.
    /// </summary>
    /// <seealso cref="DockableGroupPaneBase.SettingsResolved"/>
    /// <seealso cref="UltraDockManager.DefaultGroupSettings"/>
    /// <seealso cref="GroupSettings"/>
    public class GroupSettingsResolved
    {
        /// <summary>
        /// When set, this manager takes precedence over the group's own manager; it is the only
        /// source when no group was supplied.
        /// </summary>
        private UltraDockManager manager;
        private DockableGroupPane group;

        #region Constructor

        /// <summary>
        /// Creates a new instance of a <see cref="GroupSettingsResolved"/> object.
        /// </summary>
        /// <param name="pane">The <see cref="DockableGroupPane"/> for this instance</param>
        public GroupSettingsResolved(DockableGroupPane pane)
        {
            // The pane may be null; every resolved property then falls back to the manager
            // defaults or to the hard-coded defaults.
            this.group = pane;
        }

        #endregion //Constructor

        #region Non-Public Properties

        /// <summary>
        /// Resolution order: the explicitly assigned manager first, then the group's manager,
        /// otherwise null.
        /// </summary>
        internal UltraDockManager Manager
        {
            get
            {
                if ( this.manager != null )
                    return this.manager;
                else if ( this.group != null )
                    return this.Group.Manager;

                return null;

            }
            set
            {
                this.manager = value;
            }
        }

		/// <summary>
		/// Returns whether the instance is associated with a group.
		/// </summary>
		private bool HasGroup 
		{
			get 
			{ 
				// A disposed group is treated as absent, so its GroupSettings are never read once
				// it has been disposed.
				return this.group != null && !this.group.Disposed;
			}
		}  

		/// <summary>
		/// Returns whether the instance is associated with a manager.
		/// </summary>
		private bool HasManager 
		{
			get 
			{ 
				return this.Manager != null;
			}
		}

        /// <summary>
        /// Returns the subject group.
        /// </summary>
        private DockableGroupPane Group
        {
            get
            {
                return this.group;
            }
        }

        #endregion //Non-Public Properties

        #region Internal Constants

        /// <summary>
        /// Used when neither the group nor the manager default gives a sliding button style, and as
        /// the final fallback passed to the style calculation.
        /// </summary>
        internal const UIElementButtonStyle	SlidingGroupButtonStyleDefault = (UIElementButtonStyle)10;
        internal const Location CaptionLocationDefault      = Location.Top;
        internal const DefaultableOrientation SlidingGroupOrientationDefault = DefaultableOrientation.Horizontal;
        internal const Location TabLocationDefault          = Location.Bottom;

        #endregion //Internal Constants	
    
        #region Public Properties

        /// <summary>
        /// Returns the position of the caption bar relative to the tab group.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>CaptionLocation</b> specifies the position of the caption bar relative to 
		/// the tab group area. For the default location and other locations, see the <see cref="Location"/>enumeration.</p>
        /// <p class="body">The <b>CaptionLocation</b> is determined by the first of the following settings:</p>
        /// <ul>
        /// <li><see cref="GroupSettings.CaptionLocation"/></li>
        /// <li><see cref="UltraDockManager.DefaultGroupSettings"/></li>
        /// <li>The <see cref="UltraDockManager.IsVCStyleCaption"/>, causing the caption location to be the tab group area,
        /// or <see cref="Location.Top"/></li>
        /// </ul>
        /// <p class="body">This property always returns a value and never returns <see cref="Location.Default" />.
        /// The normal default value for the caption location is <see cref="Location.Top"/>.
        /// </p>
        /// </remarks>
        /// <returns>The location of the caption bar in relation to the borders of the pane.</returns>
        [System.ComponentModel.Browsable( false )]
        public Location CaptionLocation
        {
            get             
            {
				// Each property resolves the same way: the group's own setting, then the manager's
				// DefaultGroupSettings, then a computed or fixed default. A value of Default at
				// any level means "not set here".
				if ( this.HasGroup && this.Group.GroupSettings.CaptionLocation != Location.Default )
				{
					return this.Group.GroupSettings.CaptionLocation;
				}
				else if ( this.HasManager && this.Manager.DefaultGroupSettings.CaptionLocation != Location.Default )
				{
					return this.Manager.DefaultGroupSettings.CaptionLocation;
				}
                else if ( this.HasManager && this.Manager.IsVCStyleCaption && this.HasGroup && this.Group.DockAreaPane != null )
                {
                    switch( this.Group.DockAreaPane.DockedLocation )
                    {
                        case DockedLocation.DockedBottom:
                        case DockedLocation.DockedTop:
                            return Location.Left;
						// Left, right, floating and any other docked location keep the caption on
						// top.
						default: return Location.Top;
                    }
                }
                else
                {
                    return Location.Top;
                }
            }		
        }

        /// <summary>
        /// Returns the behavior when the close button is clicked.
        /// </summary>
        /// <remarks>
        /// <p class="body">Specifies the resulting behavior when the user clicks the close button based on the setting defined by the <see cref="CloseButtonBehavior"/> enumeration.</p>
        /// <p class="body">The <see cref="CloseButtonBehavior"/> is determined by the first of the following settings:
        /// </p>
        /// <ul>
        /// <li><see cref="GroupSettings.CloseButtonBehavior"/></li>
        /// <li><see cref="UltraDockManager.DefaultGroupSettings"/></li>
        /// </ul>
        /// <p class="body">This property always returns a value and never returns <see cref="UltraWinDock.CloseButtonBehavior.Default" />.
        /// The normal default value for the close button behavior is <see cref="UltraWinDock.CloseButtonBehavior.CloseActiveTab"/>.
        /// </p>
        /// </remarks>
        [System.ComponentModel.Browsable( false )]
        public CloseButtonBehavior CloseButtonBehavior
        {
            get
			{		
				if( this.HasGroup && this.Group.GroupSettings.CloseButtonBehavior != CloseButtonBehavior.Default )
				{
					return this.Group.GroupSettings.CloseButtonBehavior;
				}
				else if ( this.HasManager && this.Manager.DefaultGroupSettings.CloseButtonBehavior != CloseButtonBehavior.Default ) 
				{
					return this.Manager.DefaultGroupSettings.CloseButtonBehavior;
				}
				else
				{
                    return UltraWinDock.CloseButtonBehavior.CloseActiveTab;
				}
			}
		}

        /// <summary>
        /// Returns the behavior when the pin button is clicked.
        /// </summary>
        /// <remarks>
        /// <p class="body">Using the <see cref="PinButtonBehavior"/> enumeration, specifies how the pin button hides the pane's content when the user clicks the pin button.</p>
        /// <p class="body">The <see cref="PinButtonBehavior"/> is determined by the first of the following settings:
        /// </p>
        /// <ul>
        /// <li><see cref="GroupSettings.PinButtonBehavior"/></li>
        /// <li><see cref="UltraDockManager.DefaultGroupSettings"/></li>
        /// </ul>
        /// <p class="body">This property always returns a value and never returns <see cref="UltraWinDock.PinButtonBehavior.Default" />.
        /// The normal default value for the pin button behavior is <see cref="UltraWinDock.PinButtonBehavior.PinTabGroup"/>.
        /// </p>
        /// </remarks>
        [System.ComponentModel.Browsable( false )]
        public PinButtonBehavior PinButtonBehavior
        {
            get
			{		
				if( this.HasGroup && this.Group.GroupSettings.PinButtonBehavior != PinButtonBehavior.Default )
				{
					return this.Group.GroupSettings.PinButtonBehavior;
				}
				else if ( this.HasManager && this.Manager.DefaultGroupSettings.PinButtonBehavior != PinButtonBehavior.Default ) 
				{
					return this.Manager.DefaultGroupSettings.PinButtonBehavior;
				}
				else
				{
                    return UltraWinDock.PinButtonBehavior.PinTabGroup;
				}
			}
		}

        /// <summary>
        /// Returns the appearance style of the buttons on the border of the browser when it is collapsed.
        /// </summary>
        /// <remarks>
        /// <p class="body">Returns the style of buttons on the borders of collapsed <see cref="GroupSettings"/>, specifying whether they remain normal buttons or resemble tabs by using the options in the <see cref="UIElementButtonStyle"/> enumeration.</p>
        ///  <p class="note">Note: The <see cref="SlidingGroupButtonStyle"/> is determined by the first of the following settings:
        /// </p>
        /// <ul>
        /// <li><see cref="GroupSettings.SlidingGroupButtonStyle"/></li>
        /// <li><see cref="UltraDockManager.DefaultGroupSettings"/></li>
        /// </ul>
        /// <p class="body">This property always returns a value and never returns <see cref="Infragistics.Win.UIElementButtonStyle.Default" />.</p>
        /// </remarks>
        [System.ComponentModel.Browsable( false )]
        public UIElementButtonStyle	SlidingGroupButtonStyle
        {
            get
			{
				UIElementButtonStyle groupSetting;

				if( this.HasGroup && this.Group.GroupSettings.SlidingGroupButtonStyle != UIElementButtonStyle.Default )
				{
					groupSetting = this.Group.GroupSettings.SlidingGroupButtonStyle;
				}
				else if ( this.HasManager && this.Manager.DefaultGroupSettings.SlidingGroupButtonStyle != UIElementButtonStyle.Default )
				{
					groupSetting = this.Manager.DefaultGroupSettings.SlidingGroupButtonStyle;
				}
				else if (HasManager && this.Manager.WindowStyleResolved == WindowStyle.Office2007)
				{
					groupSetting = (UIElementButtonStyle)18;
				}
				else
				{
					groupSetting = UIElementButtonStyle.Default;
				}

				// With both a group and a manager present, the application style can still
				// override the value. The lookup is keyed by orientation, so horizontal and
				// vertical sliding headers resolve independently.
				if (this.HasGroup && this.HasManager)
				{
					return StyleUtils.CalculateButtonStyle(this.group, this.group.UIRoleChildSlidingGroupHeader,
						this.SlidingGroupOrientation == DefaultableOrientation.Vertical ? 
						StyleUtils.CachedProperty.ButtonStyleSlidingGroupHeaderVert :
						StyleUtils.CachedProperty.ButtonStyleSlidingGroupHeaderHorz,
						groupSetting, SlidingGroupButtonStyleDefault);
				}

				// With no group or no manager, an unresolved Default is turned into the constant
				// default here, so this property never returns Default.
				return (groupSetting == UIElementButtonStyle.Default) ? SlidingGroupButtonStyleDefault : groupSetting;
			}
        }

        /// <summary>
        /// Returns the orientation of the text in the sliding group button.
        /// </summary>
        /// <remarks>
        /// <p class="body">Returns the orientation of text in the sliding group button when it is visible, using the options from the <see cref="DefaultableOrientation"/> enumeration.</p>
        /// <p class="body">The <see cref="SlidingGroupOrientation"/> is determined by the first of the following settings:
        /// </p>
        /// <ul>
        /// <li><see cref="GroupSettings.SlidingGroupOrientation"/></li>
        /// <li><see cref="UltraDockManager.DefaultGroupSettings"/></li>
        /// </ul>
        /// <p class="body">This property always returns a value and never returns <see cref="Infragistics.Win.DefaultableOrientation.Default" />. The 
		/// normal default for the sliding group orientation is <see cref="Infragistics.Win.DefaultableOrientation.Horizontal" />.</p>
        /// </remarks>
        [System.ComponentModel.Browsable( false )]
        public DefaultableOrientation SlidingGroupOrientation
        {
            get
			{
				if( this.HasGroup && this.Group.GroupSettings.SlidingGroupOrientation != DefaultableOrientation.Default )
				{
					return this.Group.GroupSettings.SlidingGroupOrientation;
				}
				else if ( this.HasManager && this.Manager.DefaultGroupSettings.SlidingGroupOrientation != DefaultableOrientation.Default )
				{
					return this.Manager.DefaultGroupSettings.SlidingGroupOrientation;
				}
				else if ( this.HasGroup && this.Group.DockAreaPane != null )
				{
					switch (this.Group.DockAreaPane.DockedLocation )
					{
						case DockedLocation.DockedBottom: 
						case DockedLocation.DockedTop: 
							return DefaultableOrientation.Vertical;						
						case DockedLocation.DockedLeft: 
						case DockedLocation.DockedRight: 
							return DefaultableOrientation.Horizontal;						
					}
				}

				// Reached for floating or document panes, for a missing dock area, or for a
				// disposed group.
				return SlidingGroupOrientationDefault;
			}		
        }			
    
        /// <summary>
        /// Returns the position of the tab bar relative to the tab group.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>TabLocation</b> specifies the position of the tab bar relative 
        /// to the tab group area. For the default location and other locations, see the <see cref="Location"/>enumeration.
        /// </p>
        /// <p class="body">The <b>TabLocation</b> is determined by the first of the following settings:</p>
        /// <ul>
        /// <li><see cref="GroupSettings.TabLocation"/></li>
        /// <li><see cref="UltraDockManager.DefaultGroupSettings"/></li>
        /// <li>The <see cref="CaptionLocation"/>, causing the tab location to be opposite the caption location. For example, if the <see cref="CaptionLocation"/> is <see cref="Location.Top"/>, then the <b>TabLocation</b> would be <see cref="Location.Bottom"/></li>
        /// </ul>
        /// <p class="body">This property always returns a value and never returns <see cref="Location.Default" />.
        /// The normal default value for the tab location is <see cref="Location.Bottom"/>.
        /// </p>
        /// </remarks>
        /// <returns>The location of the tab bar in relation to the borders of the pane.</returns>
        /// <seealso cref="DockableWindow.SettingsResolved"/>
        [System.ComponentModel.Browsable( false )]
        public Location TabLocation
        {
            get
			{
				if( this.HasGroup && this.Group.GroupSettings.TabLocation != Location.Default )
				{
					return this.Group.GroupSettings.TabLocation;
				}
				else if ( this.HasManager && this.Manager.DefaultGroupSettings.TabLocation != Location.Default )
				{
					return this.Manager.DefaultGroupSettings.TabLocation;					
				}
				else
				{
					// otherwise, default to being opposite the caption
					//
					switch( this.CaptionLocation )
					{
						case Location.Top: 
                            return Location.Bottom;						
						case Location.Bottom: 
                            return Location.Top;
						case Location.Right: 
                            return Location.Left;						
						case Location.Left: 
                            return Location.Right;						
					}
				}

                // Reached only if CaptionLocation returns a value outside the four edges.
                return TabLocationDefault;
			}
        }

        /// <summary>
        /// Returns a value that specifies how tabs are created along the bar.
        /// </summary>
        ///	<remarks>
        ///	<p class="body">The <b>TabSizing</b> (<see cref="UltraTabSharedSettings.TabSizing"/>) property allows you to specify how tabs are created along the tab bar. 
        ///	This setting is determined by the <see cref="GroupSettings.TabSizing"/> property or the <see cref="UltraDockManager.DefaultGroupSettings"/> property.</p>
        ///	<p class="body">Please refer to the <see cref="UltraTabSharedSettings.TabSizing">UltraTabSharedSettings.TabSizing</see> for more information about the <see cref="Infragistics.Win.UltraWinTabs.TabSizing"/> enum values.</p>
        ///	</remarks>
        ///	<seealso cref="UltraTabSharedSettings.TabSizing"/>
        ///	<seealso cref="UltraDockManager.DefaultGroupSettings"/>
		[System.ComponentModel.Browsable( false )]
		public Infragistics.Win.UltraWinTabs.TabSizing TabSizing
		{
			get
			{
				if ( this.HasGroup && this.Group.GroupSettings.TabSizing != Infragistics.Win.UltraWinTabs.TabSizing.Default  )
					return this.Group.GroupSettings.TabSizing;
				else if ( this.HasManager && this.Manager.DefaultGroupSettings.TabSizing != Infragistics.Win.UltraWinTabs.TabSizing.Default )
					return this.Manager.DefaultGroupSettings.TabSizing;
				else
					return (Infragistics.Win.UltraWinTabs.TabSizing)2;				
			}
		}

        internal bool IsVerticalTab
        {
            get
            {
                Location tabLocation = TabLocation;

                return tabLocation == Location.Left || tabLocation == Location.Right;
            }
        }

        /// <summary>
        /// Returns the style of the tab items in an <see cref="Infragistics.Win.UltraWinTabControl.UltraTabControl"/>.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>TabStyle</b> (<see cref="UltraTabSharedSettings.TabStyle"/>) property allows you to specify how tabs are drawn along the tab bar. 
        ///	By default, the style depends on the resolved window style of the <see cref="UltraDockManager"/>.
        ///	This setting can also be determined by the <see cref="GroupSettings.TabStyle"/> property or the <see cref="UltraDockManager.DefaultGroupSettings"/> property.</p>
        ///	<p class="body">Please refer to the <see cref="UltraTabSharedSettings.TabStyle">UltraTabSharedSettings.TabStyle</see> for more information about the <see cref="Infragistics.Win.UltraWinTabs.TabStyle"/> enum values.</p>
        /// </remarks>
		[System.ComponentModel.Browsable( false )]
		public TabStyle TabStyle
		{
			get
            {
                object objVal;

                // The resolved tab style is cached on the group pane. The cached value is returned
                // until that cache is cleared, so changes to settings or window style take effect
                // only after invalidation. An instance without a group has no cache to use.
                if (this.group == null || !StyleUtils.GetCachedPropertyVal(this.group, StyleUtils.PaneCachedProperty.TabStyle, out objVal))
                {
                    // The manager is resolved through the Manager property, like the other
                    // properties, so an explicitly assigned manager takes precedence.
                    UltraDockManager manager = this.Manager;

                    // get the value
                    //
                    TabStyle groupSetting;

                    if (this.HasGroup && this.Group.GroupSettings.TabStyle != TabStyle.Default)
                    {
                        groupSetting = this.Group.GroupSettings.TabStyle;
                    }
                    else if (manager != null && manager.DefaultGroupSettings.TabStyle != TabStyle.Default)
                    {
                        groupSetting = manager.DefaultGroupSettings.TabStyle;
                    }
                    else
                    {
                        groupSetting = TabStyle.Default;
                    }

                    // resolve the default
                    //
                    TabStyle groupSettingDefault;

                    // With no manager, the window style counts as Default and the last branch's
                    // default applies.
                    WindowStyle winStyleResolved = manager == null ? WindowStyle.Default : manager.WindowStyleResolved;

                    if (winStyleResolved == WindowStyle.VC6)
                    {
                        groupSettingDefault = (TabStyle)1;
                    }
                    else if (winStyleResolved == WindowStyle.VisualStudio2005)
                    {
                        groupSettingDefault = (TabStyle)10;
                    }
                    else if (winStyleResolved == WindowStyle.Office2007)
                    {
                        groupSettingDefault = (TabStyle)11;
                    }
                    else if (winStyleResolved == WindowStyle.VisualStudio2008)
                    {
                        // The VisualStudio2008 default depends on whether themes are active. This
                        // reads the Manager property, which matches the local variable.
                        groupSettingDefault = Manager.ThemesActive ? (TabStyle)1 : (TabStyle)5;
                    }
                    else
                    {
                        groupSettingDefault = (TabStyle)4;
                    }

                    // The cache call merges the explicit setting with any application style value.
                    // The window-style default is used only when both are unset.
                    objVal = this.group == null
                        ? StyleUtils.CachePropertyValue(manager, StyleUtils.CustomProperty.GroupPaneTabStyle, groupSetting, TabStyle.Default, groupSettingDefault)
                        : StyleUtils.CachePropertyValue(
                        this.group,
                        StyleUtils.PaneCachedProperty.TabStyle,
                        StyleUtils.CustomProperty.GroupPaneTabStyle,
                        groupSetting,
                        TabStyle.Default,
                        groupSettingDefault);
                }

                return (TabStyle)objVal;
			}
		}

        /// <summary>
        /// Returns the location of the close button.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>CloseButtonLocation</b> specifies the location of the close button. 
        /// By default, the close button is located in the caption area (<see cref="Infragistics.Win.UltraWinDock.CloseButtonLocation.Caption"/>). 
        /// This setting can also be determined by the <see cref="GroupSettings.CloseButtonLocation"/> property, or, the <see cref="UltraDockManager.DefaultGroupSettings"/> property.</p>
        /// </remarks>
		[System.ComponentModel.Browsable( false )]
		public CloseButtonLocation CloseButtonLocation
		{
			get
			{
				if( this.HasGroup && this.Group.GroupSettings.CloseButtonLocation != CloseButtonLocation.Default )
				{
					return this.Group.GroupSettings.CloseButtonLocation;
				}
				else if ( this.HasManager && this.Manager.DefaultGroupSettings.CloseButtonLocation != CloseButtonLocation.Default )
				{
					return this.Manager.DefaultGroupSettings.CloseButtonLocation;
				}
				else
				{
					return UltraWinDock.CloseButtonLocation.Caption;
				}
			}
		}

        #endregion //Public Properties

        #region Apprearance Resolution
        internal void ResolveTabAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			StyleUtils.Role role;
			// The tab edge picks the styling role, so each edge can be styled separately. Any
			// unexpected value is treated as top.
			switch (this.TabLocation)
			{
				case Location.Top:
					role = StyleUtils.Role.GroupPaneTabAreaHorzTop;
					break;
				case Location.Bottom:
					role = StyleUtils.Role.GroupPaneTabAreaHorzBottom;
					break;
				case Location.Left:
					role = StyleUtils.Role.GroupPaneTabAreaVertLeft;
					break;
				case Location.Right:
					role = StyleUtils.Role.GroupPaneTabAreaVertRight;
					break;
				default:
					role = StyleUtils.Role.GroupPaneTabAreaHorzTop;
					break;
			}

			Infragistics.Win.AppStyling.ResolutionOrderInfo order;
			Infragistics.Win.AppStyling.UIRole uiRole = StyleUtils.GetRole(this.Manager, role, out order);

			// The resolution order decides whether the application style wins over the control
			// settings (before), fills in behind them (after), or both. Whichever merge runs first
			// claims a property, and later merges keep it.
			if (order.UseStyleBefore)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);
	
			if (order.UseControlInfo)
			{
				// The group's own tab-area appearance is merged before the manager default, so the
				// group's values take precedence.
				if (this.HasGroup && this.Group.GroupSettings.HasTabAreaAppearance)
					this.Group.GroupSettings.TabAreaAppearance.MergeData( ref appearance, ref requestedProps );

				if ( this.HasManager && this.Manager.DefaultGroupSettings.HasTabAreaAppearance )
					this.Manager.DefaultGroupSettings.TabAreaAppearance.MergeData( ref appearance, ref requestedProps );
			}

			if (order.UseStyleAfter)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			WindowStyle winStyleResolved = this.HasManager ? this.Manager.WindowStyleResolved : WindowStyle.Default;

			// default border color
			//
			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
			     ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) &&
				 0 != ( requestedProps & AppearancePropFlags.BorderColor3DBase ) )
			{
				appearance.BorderColor3DBase = System.Drawing.SystemColors.Control;
				// Each default clears its flag in requestedProps, so callers further down the
				// chain will not fill that property again.
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			// main background color
			//
			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
				0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				System.Drawing.Color backColor = System.Drawing.SystemColors.Control;

				if ( this.HasGroup )
				{
					switch ( this.Group.GroupSettingsResolved.TabStyle )
					{
						case (TabStyle)4:
						case (TabStyle)5:
							// For the two tab styles shown, the control colour is lightened by a
							// factor of 1 + 16/255, about 6.3%, with brightness capped at 1. For
							// example, a brightness of 0.9 becomes about 0.956.
							float hue = backColor.GetHue(), sat = backColor.GetSaturation(), brightness = (float)System.Math.Min( backColor.GetBrightness() * ( 1 + ( 16.0f / 255.0f ) ), 1 );
							backColor = Shared.XPItemColor.ColorFromHLS( hue, brightness, sat );
							break;
					}
				}

				// These window styles replace the colour computed above, including the lightened
				// one, with their colour-table value.
				if (winStyleResolved == WindowStyle.VisualStudio2005)
					backColor = ((VisualStudioBaseColorTable)VisualStudio2005ColorTable.Colors).DockManagerTabAreaGradientDark;
				else if (winStyleResolved == WindowStyle.Office2007)
				{
					backColor = Office2007ColorTable.Colors.TabHeaderAreaBackColor;
				}
				else if (winStyleResolved == WindowStyle.VisualStudio2008)
					backColor = ((VisualStudioBaseColorTable)VisualStudio2008ColorTable.Colors).DockManagerTabAreaGradientLight;

				appearance.BackColor = backColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// 2nd main background color
			//
			if ( winStyleResolved == WindowStyle.VisualStudio2005 )
			{
				if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
					0 != ( requestedProps & AppearancePropFlags.BackColor2 ) )
				{
					appearance.BackColor2 = ((VisualStudioBaseColorTable)VisualStudio2005ColorTable.Colors).DockManagerTabAreaGradientLight;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}
				if( !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
					0 != (requestedProps & AppearancePropFlags.BackGradientStyle))
				{
					appearance.BackGradientStyle = (GradientStyle)3;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}
			}
    
			if(winStyleResolved == WindowStyle.VisualStudio2008)
			{
				if(!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && 0 != (requestedProps & AppearancePropFlags.BackColor2))
				{
					appearance.BackColor2 = ((VisualStudioBaseColorTable)VisualStudio2008ColorTable.Colors).DockManagerTabAreaGradientDark;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}
				if(!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
					0 != (requestedProps & AppearancePropFlags.BackGradientStyle))
				{
					appearance.BackGradientStyle = (GradientStyle)3;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if(!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientAlignment) &&
					0 != (requestedProps & AppearancePropFlags.BackGradientAlignment))
				{
					appearance.BackGradientAlignment = (GradientAlignment)2;
					requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
				}
			}
	    }
        #endregion Apprearance Resolution
    }
}
