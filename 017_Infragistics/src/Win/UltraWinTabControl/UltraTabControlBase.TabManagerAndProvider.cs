/*
 * Connects an UltraTabControlBase to the shared tab layout engine and supplies its design-time
 * verbs. TabControlTabManager derives from TabManager and is built around a TabControlTabProvider
 * for the same control. The manager reads most layout settings through the provider's ITabProvider
 * members and a few more through its own overrides, and each one reads the control's current
 * property values when it is asked. The manager also sends new-tab button clicks through the
 * control's before and after add notifications, and it decides the hot-track glow for the Office
 * 2007 ribbon style. DesignTimeVerbsHolder creates designer verbs on demand, adds them to a
 * designer's verb collection, and enables or disables them based on the control's bound state, its
 * selection, its shared controls and the controls around it.
 */
namespace Infragistics.Win.UltraWinTabControl
{
    using System;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Windows.Forms;     
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinTabs;
    using Infragistics.Win.IGControls;
    using Infragistics.Win.AppStyling;

    #region UltraTabControlBase
    /// <summary>
    /// Abstract base class for TabControl controls which include both <see cref="UltraTabControl"/> and <see cref="UltraTabbedMdiManager"/>
    /// </summary>
    public abstract partial class UltraTabControlBase
        :
        UltraControlBase,
        IImageListProvider,
		ISupportInitialize,
		Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
    {
		#region TabControlTabManager

		/// <summary>
		/// Derived TabManager for TabControl's
		/// </summary>
		protected partial class TabControlTabManager 
			: TabManager
		{
			/// <summary>
			/// The control whose properties and events this manager forwards to. The provider
			/// passed to the base constructor wraps the same instance, so the manager and the
			/// provider always describe one control.
			/// </summary>
			private UltraTabControlBase tabControl;

			/// <summary>
			/// Initializes a tab manager that lays out the tabs of the specified control.
			/// </summary>
			internal TabControlTabManager( UltraTabControlBase tabControl ) : base( new TabControlTabProvider( tabControl ) )
			{
				// Assigned after the base constructor has run, so base-class code that runs during
				// construction cannot reach this field yet; the provider already holds its own
				// reference.
				this.tabControl = tabControl;
			}

			#region Base Overrides

			#region NewTabButtonClick

			/// <summary>
			/// The new tab button adds a tab unless a BeforeNewTabButtonClicked handler cancels.
			/// </summary>
			protected internal override void NewTabButtonClick()
			{
				// A fresh CancelEventArgs starts with Cancel set to false, so the tab is added
				// unless a handler sets Cancel to true.
				CancelEventArgs e = new CancelEventArgs();
				this.tabControl.OnManagerBeforeTabAdded( this, e );

				if ( e.Cancel )
					return;

				// AddNewTab can return null. The after-add notification below is raised only when
				// a tab was actually created, so handlers never receive a TabEventArgs without a
				// tab.
				UltraTab tab = this.tabControl.AddNewTab();

				if ( null != tab )
					this.tabControl.OnManagerAfterTabAdded( this, new TabEventArgs( tab ) );
			}

			#endregion //NewTabButtonClick

			#region ShouldDrawGlow

			/// <summary>
			/// Determines whether the glow will be drawn for a specified tab.
			/// </summary>
			/// <param name="tab">Specified tab.</param>
			/// <param name="shouldDraw">If the method returns true, determines whether the glow should be drawn. <b>Default</b>: true.</param>
			/// <param name="glowColor">If the method returns true, determines the outer color of the glow. <b>Default</b>: The most appropriate color according to the brush element's role and state.</param>
			/// <param name="glowOrientation">If the method returns true, determines the orientation of the glow. <b>Default</b>: The most appropriate orientation according to the tab orientation.</param>
			/// <param name="circleExtentPercentage">If the method returns true, determines the percentage of the border inside which the outer color will be displayed, e.g 75%. <b>Default</b>: The most appropriate value based on the glow orientation.</param>
			/// <param name="firstFalloff">If the method returns true, determines the percentage in which the blending of both colors will end, inside the circle, e.g. 50%. <b>Default</b>: The most appropriate value based on the glow orientation</param>
			/// <param name="secondFalloff">If the method returns true, determines the percentage in which the color smoothing will end, inside the circle, e.g. 100%. <b>Default</b>: The most appropriate value based on the glow orientation</param>
			/// <param name="drawAmbientGlow">If the method returns true, determines whether the ambient glow will be drawn. Ambient glow is a faded glow used as an extension of the glow in a specific orientation. <b>Default</b>: false.</param>
			protected internal override void ShouldDrawGlow(ITabItem tab, out bool shouldDraw, out Color glowColor, out GlowOrientation glowOrientation, out int circleExtentPercentage, out int firstFalloff, out int secondFalloff, out bool drawAmbientGlow)
			{
				// Reads the TabManager through the control instead of using this instance. The
				// hot-tracked and selected items are compared against whatever manager the control
				// currently exposes.
				TabManager tabManager = this.tabControl.TabManager;

				UltraTab ultraTab = tab as UltraTab;

				// The custom glow applies only when every condition holds: Office 2007 view with
				// the Office2007Ribbon style, hot tracking enabled on the tab, the tab is the
				// hot-tracked item, it is neither selected nor active, it is an UltraTab, and it
				// still uses the default non-selected hot-tracked appearance. If any condition
				// fails, the base implementation decides.
				if (this.tabControl.ViewStyleResolved == ViewStyle.Office2007 &&
					this.tabControl.StyleResolved == UltraTabControlStyle.Office2007Ribbon
					&& tab.HotTrack
					&& tabManager.HotTrackTabItem == tab
					&& tabManager.SelectedTabItem != tab			
					&& 0 == (this.TabProvider.GetTabItemState(tab) & TabState.Active)
					&& ultraTab != null
					&& ultraTab.IsDefaultNonSelectedHotTrackedAppearance)
				{
					shouldDraw = true;

					glowColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedGlowColor;

					// Set here as the default for non-Blue schemes. The Blue branch below
					// overwrites it with true.
					drawAmbientGlow = false;

					if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue)
					{
						circleExtentPercentage = DefaultMinTabWidth;

						// In the Blue scheme the two colours start blending almost at once (5%)
						// and smoothing runs to the edge (100%), and an ambient glow is added.
						// Other schemes use 80 / 50 / 90 and no ambient glow.
						firstFalloff = 5;

						secondFalloff = 100;

						drawAmbientGlow = true;
					}
					else
					{
						circleExtentPercentage = 80;

						firstFalloff = 50;

						secondFalloff = 90;
					}

					// Every switch branch assigns glowOrientation, including the default branch.
					// The out parameter must be assigned on every path before the early return
					// below, or the method would not compile.
					switch (tabManager.TabOrientationResolved)
					{
						case TabOrientation.BottomLeft:
						case TabOrientation.BottomRight:
							{								
								// For bottom tabs the two scheme groups mirror each other: Black
								// and Silver put the glow at the top, and every other scheme puts
								// it at the bottom. The left, right and top cases below flip the
								// same way along their own axis.
								if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black ||
									Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
								{
									glowOrientation = GlowOrientation.Top;
								}
								else
								{
									glowOrientation = GlowOrientation.Bottom;

								}
							}
							break;
						case TabOrientation.LeftTop:
						case TabOrientation.LeftBottom:
							{								
								if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black ||
									Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
								{
									glowOrientation = GlowOrientation.Left;
								}
								else
								{
									glowOrientation = GlowOrientation.Right;

								}
							}
							break;
						case TabOrientation.RightTop:
						case TabOrientation.RightBottom:
							{								
								if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black ||
									Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
								{
									glowOrientation = GlowOrientation.Right;
								}
								else
								{
									glowOrientation = GlowOrientation.Left;

								}
							}
							break;
						// Reached for the top orientations and any other value. Black and Silver
						// glow at the bottom and other schemes at the top.
						default:
							{								
								if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black ||
									Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
								{
									glowOrientation = GlowOrientation.Bottom;
								}
								else
								{
									glowOrientation = GlowOrientation.Top;

								}
							}
							break;
					}

					// Returning here keeps the base call below from overwriting the
					// ribbon-specific values just assigned.
					return;
				}

				base.ShouldDrawGlow(tab, out shouldDraw, out glowColor, out glowOrientation, out circleExtentPercentage, out firstFalloff, out secondFalloff, out drawAmbientGlow);
			}

			#endregion //ShouldDrawGlow

            #region ShouldSuppressTabHighlightGlow

            /// <summary>
            /// Determines whether the highlight glow should be suppressed for a specific tab.
            /// </summary>
            protected internal override bool ShouldSuppressTabHighlightGlow(ITabItem tab)
            {
                // Reads the tab's state flags from the provider. The provider combines hot-track,
                // selected and active from the control's current state.
                bool isActive   = 0 != (this.TabProvider.GetTabItemState(tab) & TabState.Active);
                bool isSelected = 0 != (this.TabProvider.GetTabItemState(tab) & TabState.Selected);

                // A tab that is active but not selected gets no highlight glow. For example, a
                // state of Active only suppresses the glow, while Active | Selected falls through
                // to the base decision.
                if (isActive && ! isSelected)
                {
                    return true;
                }

                return base.ShouldSuppressTabHighlightGlow(tab);
            }
            #endregion // ShouldSuppressTabHighlightGlow

            #endregion //Base Overrides

            #region Properties

            /// <summary>
            /// False when the control has no active tab. Otherwise the manager's CanCloseTab rules
            /// decide for that tab.
            /// </summary>
            internal bool CanActiveTabBeClosed
			{
				get
				{
					UltraTab activeTab = this.tabControl.ActiveTab;

					if (activeTab == null)
						return false;

					return this.CanCloseTab(activeTab);
				}
			}

			/// <summary>
			/// Gets the location of the close buttons
			/// </summary>
			protected override TabCloseButtonLocation CloseButtonLocation
			{
				// The resolved location is also what the provider's ShowCloseButton compares
				// against None, so the two always agree.
				get { return this.tabControl.CloseButtonLocationResolved; }
			}

			/// <summary>
			/// Gets whether a partial tabs are shown
			/// </summary>
			protected internal override bool ShowPartialTabs
			{
				get { return this.tabControl.ShowPartialTabsResolved; }
			}

			/// <summary>
			/// Gets whether a TabListButton is shown
			/// </summary>
			protected internal override bool ShowTabListButton
			{
				get { return this.tabControl.ShowTabListButtonResolved; }
			}

			/// <summary>
			/// Gets the location of the NewTabButton
			/// </summary>
			protected internal override NewTabButtonLocation NewTabButtonLocation
			{
				get { return this.tabControl.NewTabButtonLocation; }
			}

			/// <summary>
			/// Gets whether the NewTabButton is shown when no spaces are available
			/// </summary>
			protected internal override bool ShowNewTabButtonWithoutTabs
			{
				get { return this.tabControl.ShowNewTabButtonWithoutTabs; }
			}

			/// <summary>
			/// Gets the style of the context menu which would be shown by the list button.
			/// </summary>
			protected override MenuStyle TabListContextMenuStyle
			{
				get
				{
					// Maps the control's resolved view style to the tab-list menu style. Any view
					// style other than Visual Studio 2005, Office 2003 or Office 2007 gets the
					// Windows XP menu.
					ViewStyle viewStyle = this.tabControl.ViewStyleResolved;

					if (viewStyle == ViewStyle.VisualStudio2005)
						return MenuStyle.VisualStudio2005;

					if (viewStyle == ViewStyle.Office2003)
						return MenuStyle.Office2003;

					if (viewStyle == ViewStyle.Office2007)
						return MenuStyle.Office2007;

					return MenuStyle.WindowsXP;													
				}
			}

			/// <summary>
			/// Gets the pixel space on the right side of the tab area
			/// </summary>
			protected internal override int SpaceAfterTabs
			{
				get
				{
					// SpaceAfterTabs on the control is a defaultable integer. While it is left at
					// its default, the base manager's spacing is used; once a value is set, that
					// pixel value replaces it.
					if ( this.tabControl.SpaceAfterTabs.IsDefault )
						return base.SpaceAfterTabs;

					return this.tabControl.SpaceAfterTabs.Value;
				}
			}

			/// <summary>
			/// Gets the pixel space on the left side of the tab area
			/// </summary>
			protected internal override int SpaceBeforeTabs
			{
				get
				{
					// Same rule as SpaceAfterTabs: the base value applies until the control's
					// SpaceBeforeTabs holds an explicit value.
					if ( this.tabControl.SpaceBeforeTabs.IsDefault )
						return base.SpaceBeforeTabs;

					return this.tabControl.SpaceBeforeTabs.Value;
				}
			}

			/// <summary>
			/// Passes the control's text rendering mode through, so tab text is measured and drawn
			/// the same way as the rest of the control.
			/// </summary>
			protected override TextRenderingMode TextRenderingMode
			{
				get { return this.tabControl.TextRenderingMode; }
			}

			/// <summary>
			/// The application-styling role is computed on each read instead of being cached, so a
			/// style change is picked up the next time the manager asks.
			/// </summary>
			protected override ComponentRole ComponentRole
			{
				get
				{
					return StyleUtils.GetComponentRole(tabControl);
				}
			}

			/// <summary>
			/// Tracks the control's touch-metrics setting on each read.
			/// </summary>
			public override bool TouchMetricsEnabled
			{
				get { return tabControl.AreTouchMetricsEnabled; }
			}

			/// <summary>
			/// Takes right-to-left from the control's main UI element in its resolved form, not
			/// from the control's own RightToLeft property.
			/// </summary>
			public override bool RightToLeft
			{
				get { return tabControl.UIElement.RightToLeftResolved; }
			}

			#endregion //Properties
		}

		#endregion //TabControlTabManager

        #region TabControlTabProvider

        /// <summary>
        /// Implements ITabProvider by reading properties of one UltraTabControlBase. Nearly every
        /// member reads the control when it is called; the few that compute a value resolve Default
        /// or Auto settings into concrete ones for the layout engine.
        /// </summary>
        private class TabControlTabProvider: ITabProvider
        {
            private UltraTabControlBase tabControl;

            internal TabControlTabProvider(UltraTabControlBase tabControl)
            {
                this.tabControl = tabControl;
            }

            bool ITabProvider.AllowTabMoving
            {
                get
                {
					// In design mode tabs can be dragged whatever AllowTabMoving is set to; at run
					// time the control's setting decides.
					if ( this.tabControl.IsDesignMode )
						return true;

					return this.tabControl.AllowTabMoving;
                }
            }

            bool ITabProvider.AutoSelect
            {
                get { return this.tabControl.AutoSelect; }
            }

            int ITabProvider.AutoSelectDelay
            {
                get { return this.tabControl.AutoSelectDelay; }
            }

            HotkeyPrefix ITabProvider.HotkeyPrefix
            {
                get
                {
                    // Mnemonic characters are shown only when the control's resolved UseMnemonics
                    // is true. Otherwise the prefix marker is not processed as a hotkey.
                    if (false == this.tabControl.UseMnemonicsResolved)
                        return HotkeyPrefix.None;

                    return HotkeyPrefix.Show;
                }
            }

            bool ITabProvider.HotTrack
            {
                get { return this.tabControl.HotTrackResolved; }
            }

            ImageList ITabProvider.ImageList
            {
                get { return this.tabControl.ImageList; }
            }

            Size ITabProvider.ImageSize
            {
                get { return this.tabControl.ImageSize; }
            }

            Color ITabProvider.ImageTransparentColor
            {
                get { return this.tabControl.ImageTransparentColorResolved; }
            }

            DefaultableInteger ITabProvider.InterRowSpacing
            {
                get { return this.tabControl.InterRowSpacing; }
            }

            DefaultableInteger ITabProvider.InterTabSpacing
            {
                get { return this.tabControl.InterTabSpacing; }
            }

            Size ITabProvider.MaxAvailableTabAreaSize
            {
                // The whole client size of the control is offered as the space available for the
                // tab area.
                get { return this.tabControl.ClientSize;  }
            }

            int ITabProvider.MaxTabWidth
            {
                get { return this.tabControl.MaxTabWidth; }
            }

            int ITabProvider.MinTabWidth
            {
                get { return this.tabControl.MinTabWidth; }
            }

            int ITabProvider.MaxVisibleTabRows
            {
                get { return this.tabControl.MaxVisibleTabRows; }
            }

            MultiRowSelectionStyle ITabProvider.MultiRowSelectionStyle
            {
                get { return this.tabControl.MultiRowSelectionStyle; }
            }

            ScaleImage ITabProvider.ScaleImages
            {
                get { return this.tabControl.ScaleImages; }
            }

            Infragistics.Win.UltraWinTabs.ScrollArrowStyle ITabProvider.ScrollArrowStyle
            {
                // Passes the unresolved scroll arrow style to the layout engine instead of a
                // resolved value.
                get { return this.tabControl.ScrollArrowStyleUnresolved; }
            }

            TabScrollButtons ITabProvider.ScrollButtons
            {
                get { return this.tabControl.ScrollButtons; }
            }

            ScrollButtonTypes ITabProvider.ScrollButtonTypes
            {
                get 
                {
                    // Auto is tested as a flag, so it wins even when combined with other flags. A
                    // bound control then gets galley and arrow buttons, and an unbound one gets
                    // arrows only; any setting without Auto is passed through as it is.
                    if ( (this.tabControl.ScrollButtonTypes & ScrollButtonTypes.Auto) == ScrollButtonTypes.Auto )
                    {
                        return this.tabControl.IsBound ? ScrollButtonTypes.Galley | ScrollButtonTypes.Arrows : ScrollButtonTypes.Arrows;

                    }
                    return this.tabControl.ScrollButtonTypes;
                }
            }

            UIElementButtonStyle ITabProvider.ScrollButtonStyle
            {
                get 
                {
                    // Starts from the control's own setting and, when an application-styling role
                    // exists, merges it with the role's button style using that role's resolution
                    // order. Default counts as "not set" on both sides.
                    UIElementButtonStyle style = this.tabControl.ScrollButtonStyle;
                    ComponentRole compRole = StyleUtils.GetComponentRole(tabControl);

                    if (compRole != null)
                    {
                        UIElementButtonStyle compRoleStyle = compRole.ButtonStyle;
                        style = (UIElementButtonStyle)StyleUtilities.CalculateResolvedValue(
                            compRole.ResolutionOrder,
                            compRoleStyle,
                            style,
                            UIElementButtonStyle.Default,
                            UIElementButtonStyle.Default);
                    }

                    ViewStyle viewStyle = this.tabControl.ViewStyleResolved;

                    // Any style still at Default after the role merge follows the view style. For
                    // example, with both the role and the control left at Default and an Office
                    // 2007 view style, the result is Office2007; in other view styles Default is
                    // returned as is.
                    if (viewStyle == ViewStyle.Office2003 && style == UIElementButtonStyle.Default)
                        return UIElementButtonStyle.Office2003;

                    if (viewStyle == ViewStyle.VisualStudio2005 && style == UIElementButtonStyle.Default)
                        return UIElementButtonStyle.VisualStudio2005;

                    if (viewStyle == ViewStyle.Office2007 && style == UIElementButtonStyle.Default)
                        return UIElementButtonStyle.Office2007;

                    return style;											
                }
            }
	
            bool ITabProvider.ShowButtonSeparators
            {
                get { return this.tabControl.ShowButtonSeparators ; }
            }
            int ITabProvider.ScrollTrackExtent
            {
                get { return this.tabControl.ScrollTrackExtent; }
            }

            bool ITabProvider.ShowCloseButton
            {
                // A close button is shown unless the resolved close-button location is None.
                get { return this.tabControl.CloseButtonLocationResolved != TabCloseButtonLocation.None; }
            }

            bool ITabProvider.ShowFocus
            {
                get 
                {
                    // The focus rectangle is drawn on tabs only when the control is a tab stop.
                    if (this.tabControl.TabStop)
                        return true;
                        
                    return false;
                }
            }

            bool ITabProvider.ShowToolTips
            {
                get { return this.tabControl.ShowToolTips; }
            }

            TabStyle ITabProvider.Style
            {
                get 
                { 
                    // Starts at Standard, so any control style not matched below, including
                    // Standard itself, maps to the Standard tab style.
                    TabStyle style = TabStyle.Standard;

                    switch (this.tabControl.StyleResolved)
                    {
                        case UltraTabControlStyle.PropertyPageSelected:
                            style = TabStyle.PropertyPage;
                            break;
                        case UltraTabControlStyle.StateButtons:
                            style = TabStyle.StateButtons;
                            break;
                        case UltraTabControlStyle.Flat:
                            style = TabStyle.Flat;
                            break;
                        case UltraTabControlStyle.VisualStudio:
                            style = TabStyle.VisualStudio;
                            break;
                        case UltraTabControlStyle.Wizard:
                        // Wizard, NotePage and NotePageFlat all produce the same Wizard tab style
                        // for the layout engine.
                        case UltraTabControlStyle.NotePage:
                        case UltraTabControlStyle.NotePageFlat:
                            style = TabStyle.Wizard;
                            break;
                        case UltraTabControlStyle.Excel:
                            style = TabStyle.Excel;
                            break;
                        case UltraTabControlStyle.PropertyPage2003:
                            style = TabStyle.PropertyPage2003;
                            break;
                        case UltraTabControlStyle.PropertyPageFlat:
                            style = TabStyle.PropertyPageFlat;
                            break;
                        case UltraTabControlStyle.VisualStudio2005:
                            style = TabStyle.VisualStudio2005;
                            break;
                        case UltraTabControlStyle.Office2007Ribbon:
                            style = TabStyle.Office2007Ribbon;
                            break;
                    }

                    return style;
                }
            }

            UIElementButtonStyle ITabProvider.TabButtonStyle
            {
                get 
                {
                    // Unlike ScrollButtonStyle, this uses no application-styling role and resolves
                    // Default only for the Office 2003 view style. In every other view style
                    // Default is passed on unchanged.
                    UIElementButtonStyle style = this.tabControl.TabButtonStyleUnresolved;

                    ViewStyle viewStyle = this.tabControl.ViewStyleResolved;

                    if (viewStyle == ViewStyle.Office2003 && style == UIElementButtonStyle.Default)
                        return UIElementButtonStyle.Office2003;

                    return style;											
                }
            }

            TabLayoutStyle ITabProvider.TabLayoutStyle
            {
                get { return this.tabControl.TabLayoutStyle; }
            }

            TabOrientation ITabProvider.TabOrientation
            {
                get 
                {
                    // An orientation left at Default is laid out as TopLeft.
                    if ( this.tabControl.TabOrientation == TabOrientation.Default )
                        return TabOrientation.TopLeft;

                    return this.tabControl.TabOrientation;
                }
            }

            Size ITabProvider.TabPadding
            {
                get { return this.tabControl.TabPadding; }
            }

            IList ITabProvider.Tabs
            {
                // The layout engine enumerates the control's visible-tab wrapper list, while
                // VisibleTabsCount below reads the count from the Tabs collection.
                get { return this.tabControl.VisibleTabsWrapper; }
            }

            Size ITabProvider.TabSize
            {
                get { return this.tabControl.TabSize; }
            }

            int ITabProvider.TabsPerRow
            {
                get { return this.tabControl.TabsPerRow; }
            }

            TextOrientation ITabProvider.TextOrientation
            {
                get { return this.tabControl.TextOrientation; }
            }
            
            int ITabProvider.VisibleTabsCount
            {
                get { return this.tabControl.Tabs.VisibleTabsCount; }
            }

            /// <summary>
            /// Picks the largest font any tab could be drawn in, so metrics fit every state. It
            /// collects candidate fonts for the main appearance and for each selected, hot-track
            /// and active state combination that defines font data, measures a sample string in
            /// each, and keeps the largest. The result is never the control's own Font object, so
            /// disposing it leaves the control's font intact.
            /// </summary>
            Font ITabProvider.CreateMetricsFont()
            {
                Font defaultFont = this.tabControl.Font;
                // Eight slots cover the most candidates the code can collect: the main font, four
                // selected combinations (plain, active, hot-track, hot-track with active),
                // hot-track and hot-track with active, and active alone.
                int count = 8;
                Font[] possibleFonts = new Font[count];
                int numberOfFonts = 0;
                
                #region Get Possible Fonts
                AppearanceData mainAppData = new AppearanceData();
                AppearancePropFlags mainFlags = AppearancePropFlags.FontData | AppearancePropFlags.FontSizeDelta;
                this.tabControl.ResolveMainAppearanceHelper(ref mainAppData, ref mainFlags, true);
                // A font is created from the main appearance only when it sets font data or a size
                // delta. Otherwise slot 0 falls back to the control's Font, so at least one
                // candidate always exists.
                if (mainAppData.HasPropertyBeenSet(AppearancePropFlags.FontData | AppearancePropFlags.FontSizeDelta))
                    possibleFonts[0] = mainAppData.CreateFont(defaultFont);

                if (possibleFonts[0] == null)
                    possibleFonts[0] = defaultFont;
                numberOfFonts = 1;

                StyleUtils.Role tabItemRole = StyleUtils.GetTabItemRole(this.tabControl);

                // The hot-track font counts only when hot tracking resolves on and either the
                // control's hot-track appearance or the tab item role's Hot state carries font
                // data. The appearance is passed only if the control already has one.
                bool hasHotTrackFont = 
                    this.tabControl.UseHotTrackingResolvedWithoutDesignModeCheck
                    && StyleUtils.HasFontData(tabControl, this.tabControl.HasHotTrackAppearance ? this.tabControl.HotTrackAppearance : null,
                        tabItemRole, Infragistics.Win.AppStyling.RoleState.Hot);

                bool hasActiveFont = StyleUtils.HasFontData(tabControl, this.tabControl.HasActiveTabAppearance ? this.tabControl.ActiveTabAppearance : null,
                    tabItemRole, Infragistics.Win.AppStyling.RoleState.Active);

                bool hasSelectedFont = StyleUtils.HasFontData(tabControl, this.tabControl.HasSelectedTabAppearance ? this.tabControl.SelectedTabAppearance : null,
                    tabItemRole, Infragistics.Win.AppStyling.RoleState.Selected);

                // Selected-state fonts are collected when a selected font exists, and always in
                // the Visual Studio 2005 view style even without one.
                if (hasSelectedFont || this.tabControl.ViewStyleResolved == ViewStyle.VisualStudio2005)
                {
                    AppearanceData appData = new AppearanceData();
                    AppearancePropFlags flags = AppearancePropFlags.FontData | AppearancePropFlags.FontSizeDelta;

                    this.tabControl.ResolveDefaultStateAppearance(TabState.Selected, ref appData, ref flags);
                    // CreateFont can return null. The count advances only for real fonts, so a
                    // null result is left in a slot that the next candidate overwrites, and
                    // counted slots never hold null.
                    possibleFonts[numberOfFonts] = appData.CreateFont(defaultFont);

                    if (possibleFonts[numberOfFonts] != null)
                        numberOfFonts++;
    
                    if (hasActiveFont)
                    {
                        appData = new AppearanceData();
                        flags = AppearancePropFlags.FontData | AppearancePropFlags.FontSizeDelta;
                        // Each combination starts from a fresh AppearanceData and flags value, so
                        // no font setting resolved for an earlier state leaks into this one.
                        this.tabControl.ResolveDefaultStateAppearance(TabState.Selected | TabState.Active, ref appData, ref flags);
                        possibleFonts[numberOfFonts] = appData.CreateFont(defaultFont);

                        if(possibleFonts[numberOfFonts] != null)
                            numberOfFonts++;
                    }


                    if (hasHotTrackFont)
                    {
                        appData = new AppearanceData();
                        flags = AppearancePropFlags.FontData | AppearancePropFlags.FontSizeDelta;
                        this.tabControl.ResolveDefaultStateAppearance(TabState.Selected | TabState.HotTrack, ref appData, ref flags);
                        possibleFonts[numberOfFonts] = appData.CreateFont(defaultFont);

                        if (possibleFonts[numberOfFonts] != null)
                            numberOfFonts++;

                        if (hasActiveFont)
                        {
                            appData = new AppearanceData();
                            flags = AppearancePropFlags.FontData | AppearancePropFlags.FontSizeDelta;
                            this.tabControl.ResolveDefaultStateAppearance(TabState.Selected | TabState.HotTrack | TabState.Active, ref appData, ref flags);
                            possibleFonts[numberOfFonts] = appData.CreateFont(defaultFont);

                            if (possibleFonts[numberOfFonts] != null)
                                numberOfFonts++;
                        }
                    }
                }

                // The non-selected hot-track fonts are collected independently of the selected
                // block above. A control with both hot-track and active fonts can therefore
                // contribute hot-track, hot-track with active, and active below.
                if (hasHotTrackFont)
                {
                    AppearanceData appData = new AppearanceData();
                    AppearancePropFlags flags = AppearancePropFlags.FontData | AppearancePropFlags.FontSizeDelta;

                    this.tabControl.ResolveDefaultStateAppearance(TabState.HotTrack, ref appData, ref flags);
                    possibleFonts[numberOfFonts] = appData.CreateFont(defaultFont);

                    if (possibleFonts[numberOfFonts] != null)
                        numberOfFonts++;

                    if (hasActiveFont)
                    {
                        appData = new AppearanceData();
                        flags = AppearancePropFlags.FontData | AppearancePropFlags.FontSizeDelta;
                        this.tabControl.ResolveDefaultStateAppearance(TabState.HotTrack | TabState.Active, ref appData, ref flags);
                        possibleFonts[numberOfFonts] = appData.CreateFont(defaultFont);

                        if (possibleFonts[numberOfFonts] != null)
                            numberOfFonts++;
                    }
                }

                if (hasActiveFont)
                {
                    AppearanceData appData = new AppearanceData();
                    AppearancePropFlags flags = AppearancePropFlags.FontData | AppearancePropFlags.FontSizeDelta;
                    this.tabControl.ResolveDefaultStateAppearance(TabState.Active, ref appData, ref flags);
                    possibleFonts[numberOfFonts] = appData.CreateFont(defaultFont);
                    if (possibleFonts[numberOfFonts] != null)
                        numberOfFonts++;
                }
                #endregion //Get Possible Fonts

                //If there's only 1 possible font, use it
                if (numberOfFonts == 1)
                {
                    // With a single candidate no measuring is needed. The default font is cloned
                    // so that the caller gets its own instance; any other single candidate was
                    // created here and is returned directly.
                    if (possibleFonts[0] == defaultFont)
                        return (Font)defaultFont.Clone();

                    return possibleFonts[0];
                }
                else
                {
                    Graphics g = null;
                    // Measures a short sample with a capital and a descender, so both the width
                    // and the full height of each font affect the comparison.
                    string measureWord = "Wg";
                    SizeF size = SizeF.Empty;
                    Font font = null;	
			
                    try 
                    {
                        // Takes a shared cached Graphics. The finally block hands it back through
                        // ReleaseCachedGraphics on every path, including an exception.
                        g = DrawUtility.GetCachedGraphics(null);

                        #region Actual Measured Code

                        //Measure every possible font
                        for (int j = 0; j < numberOfFonts; j++)
                        {
                            #region Measure

                            SizeF possibleSize = DrawUtility.MeasureString(g, measureWord, possibleFonts[j],
                                DrawUtility.GetGdiDrawStringFlags(this.tabControl));

                            #endregion //Measure

                            #region Set Font

                            // A candidate replaces the current choice only if it is at least as
                            // wide and at least as tall. For example, after a font measuring 20×14
                            // is chosen, one measuring 22×13 is not taken, but one measuring 22×15
                            // is. On a tie, the later candidate wins.
                            if (font == null || (possibleSize.Width >= size.Width && possibleSize.Height >= size.Height))
                            {
                                font = possibleFonts[j];
                                size = possibleSize;
                            }

                            #endregion //Set Font
                        }

                        #endregion //Actual Measured Code

                        if (font == defaultFont)
                            return defaultFont.Clone() as Font;

                        return font;
                    }
                    catch (Exception) 
                    {
                        // Clearing the choice makes the finally block dispose every candidate
                        // except the control's own Font, because the fallback returned below is a
                        // fresh clone.
                        font = null;

                        // at design time, throw the
                        // exception so it can be presented to the user
                        if ( this.tabControl.IsDesignMode )
                            throw;

                        return defaultFont.Clone() as Font;
                    }
                    finally		
                    {
                        //Go through all the possible fonts and dispose ones that aren't the default or the font we used
                        for (int j = 0; j < numberOfFonts; j++)
                        {
                            // Disposes only fonts created here that were not chosen. The control's
                            // Font and the returned font are skipped, so the caller gets a live
                            // font and the control's font is untouched.
                            if (possibleFonts[j] != defaultFont && possibleFonts[j] != font)
                                possibleFonts[j].Dispose();
                        }

                        if (g != null)
                            DrawUtility.ReleaseCachedGraphics(g);
                    }
                }
            }

		    /// <summary>
		    /// Builds the state as flags. For example, with hot tracking on, a tab that is
		    /// selected, active and under the mouse returns HotTrack | Selected | Active. When hot
		    /// tracking resolves off, HotTrack is never set, even for the item the manager tracks.
		    /// </summary>
		    TabState ITabProvider.GetTabItemState(ITabItem tab)
		    {
			    TabState state = TabState.None;

			    if (this.tabControl.HotTrackResolved)
			    {
				    TabManager tabManager = this.tabControl.TabManager;

				    if (tab == tabManager.HotTrackTabItem)
					    state |= TabState.HotTrack;
			    }
				
				if (tab == this.tabControl.SelectedTab)
					state |= TabState.Selected;

			    if (tab == this.tabControl.ActiveTab)
				    state |= TabState.Active;

			    return state;
		    }

            void ITabProvider.ResolveClientAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
            {
                this.tabControl.ResolveClientAreaAppearance( ref appearance, ref requestedProps );
            }

            void ITabProvider.ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
            {
                // The layout engine's default appearance is the control's tab header area
                // appearance.
                this.tabControl.ResolveTabHeaderAreaAppearance( ref appearance, ref requestedProps );
            }

            void ITabProvider.ResolveScrollButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
            {
                // merge scroll button AppearanceData object
                if (this.tabControl.HasScrollButtonAppearance)
                    this.tabControl.ScrollButtonAppearance.MergeData( ref appearance, ref requestedProps );
            }

            void ITabProvider.ResolveScrollTrackAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
            {
                // merge scroll track AppearanceData object
                if (this.tabControl.HasScrollTrackAppearance)
                    this.tabControl.ScrollTrackAppearance.MergeData( ref appearance, ref requestedProps );
            }

            Control ITabProvider.GetMarshallingControl()
            {
                // The control itself is handed out as the control to marshal calls through, for
                // example when invoking onto its UI thread.
                return this.tabControl;
            }

            AccessibleObject ITabProvider.GetTabParentAccessibleObject()
            {
                // Tab accessible objects are parented to the control's own accessibility object.
                return this.tabControl.AccessibilityObject;
            }
        }
        #endregion // TabControlTabProvider

        #region DesignTimeVerbsHolder

        internal partial class DesignTimeVerbsHolder
        {
            // We can't create the verbs in the constructor of the holder, because the designer may not exist yet. The designer
            // is responsible fro removing the verbs from the verbs collection when they designer is reset (which would happen
            // if we created them in the ctor and the verbs are removed because the designer is not created yet).
            private UltraTabControlBase tabControl;
            /// <summary>
            /// Each verb field stays null until its property getter first runs. The shared-controls
            /// and convert verbs are created only when AddVerbs runs for an UltraTabControl, and
            /// SetVerbsEnabledStatus relies on that by checking those fields for null.
            /// </summary>
            private System.ComponentModel.Design.DesignerVerb addTabVerb;
            private System.ComponentModel.Design.DesignerVerb removeTabVerb;
            private System.ComponentModel.Design.DesignerVerb excludeSharedControlsVerb;
            private System.ComponentModel.Design.DesignerVerb showSharedControlsVerb;
            private System.ComponentModel.Design.DesignerVerb convertInboxTabControlVerb;

            /// <summary>
            /// Subscribes to the control's PropertyChanged as soon as the holder is constructed,
            /// before any verb exists.
            /// </summary>
            internal DesignTimeVerbsHolder(UltraTabControlBase tabControl)
            {
                this.tabControl = tabControl;
                this.tabControl.PropertyChanged += this.OnTabControlPropertyChanged;
            }

            private System.ComponentModel.Design.DesignerVerb AddTabVerb
            {
                get
                {
                    // Created on first use and then reused, so adding the verbs again puts the
                    // same DesignerVerb instances into the collection.
                    if (this.addTabVerb == null)
                        this.addTabVerb = new System.ComponentModel.Design.DesignerVerb(SR.GetString("DesigntimeVerbAddTab"), new EventHandler(this.AddTab));

                    return this.addTabVerb;
                }
            }

            private bool ContainsInboxTabControl
            {
                get
                {
                    // A control with no parent cannot be next to a WinForms TabControl. Otherwise
                    // the walk climbs to the topmost ancestor, so the search covers the whole form
                    // and not just the immediate container.
                    Control parent = this.tabControl.Parent;
                    if (parent == null)
                        return false;

                    while (parent.Parent != null)
                        parent = parent.Parent;

                    return this.ContainsInboxTabControlHelper(parent);
                }
            }

            private System.ComponentModel.Design.DesignerVerb ConvertInboxTabControlVerb
            {
                get
                {
                    if (this.convertInboxTabControlVerb == null)
                        this.convertInboxTabControlVerb = new System.ComponentModel.Design.DesignerVerb(SR.GetString("DesigntimeVerbConvertTabControl"), new EventHandler(this.ConvertInboxTabControl));

                    return this.convertInboxTabControlVerb;
                }
            }

            private System.ComponentModel.Design.DesignerVerb ExcludeSharedControlsVerb
            {
                get
                {
                    if (this.excludeSharedControlsVerb == null)
                        this.excludeSharedControlsVerb = new System.ComponentModel.Design.DesignerVerb(SR.GetString("DesigntimeVerbExcludeSharedControls"), new EventHandler(this.ExcludeSharedControls));

                    return this.excludeSharedControlsVerb;
                }
            }

            private System.ComponentModel.Design.DesignerVerb RemoveTabVerb
            {
                get
                {
                    if (this.removeTabVerb == null)
                        this.removeTabVerb = new System.ComponentModel.Design.DesignerVerb(SR.GetString("DesigntimeVerbRemoveTab"), new EventHandler(this.RemoveTab));

                    return this.removeTabVerb;
                }
            }

            private System.ComponentModel.Design.DesignerVerb ShowSharedControlsVerb
            {
                get
                {
                    if (this.showSharedControlsVerb == null)
                        this.showSharedControlsVerb = new System.ComponentModel.Design.DesignerVerb(SR.GetString("DesigntimeVerbShowSharedControls"), new EventHandler(this.ShowSharedControls));

                    return this.showSharedControlsVerb;
                }
            }

            internal void AddVerbs(DesignerVerbCollection verbs)
            {
                // A null collection is ignored: no verbs are created and no enabled state is set.
                if (verbs != null)
                {

                    verbs.Add(this.AddTabVerb);
                    verbs.Add(this.RemoveTabVerb);

                    // Only UltraTabControl gets the shared-controls and convert verbs. Other
                    // derived controls get the add and remove verbs only.
                    if (this.tabControl is UltraTabControl)
                    {
                        verbs.Add(this.ShowSharedControlsVerb);
                        verbs.Add(this.ExcludeSharedControlsVerb);
                        verbs.Add(this.ConvertInboxTabControlVerb);
                    }

                    this.SetVerbsEnabledStatus();
                }
            }

            internal void SetVerbsEnabledStatus()
            {
                // Exclude Shared Controls is enabled only while the control has at least one
                // shared control.
                if (this.excludeSharedControlsVerb != null)
                    this.excludeSharedControlsVerb.Enabled = this.tabControl.SharedControls.Count > 0;

                // Tabs cannot be added or removed through the verbs while the control is bound.
                // Removing also needs a selected tab.
                this.AddTabVerb.Enabled = !this.tabControl.IsBound;
                this.RemoveTabVerb.Enabled = !this.tabControl.IsBound && this.tabControl.SelectedTab != null;

                // Convert is enabled when a WinForms TabControl exists anywhere on the form. That
                // requires walking the full control tree each time the status is refreshed.
                if (this.convertInboxTabControlVerb != null)
                    this.convertInboxTabControlVerb.Enabled = this.ContainsInboxTabControl;
            }

            private void AddTab(object sender, EventArgs e)
            {
                // Adding the tab and setting its text happen inside one designer transaction, so
                // the designer can undo them as a single step. CreateTransaction may return null,
                // in which case the changes are made without one.
                DesignerTransaction transaction = this.tabControl.CreateTransaction(SR.GetString("AddTabTransaction"));

                UltraTab tab = this.tabControl.Tabs.Add();

                if (tab != null)
                {
                    // Set the tab text property after the tab was added so that
                    // it supports the drag/drop designer model.
                    //
                    // Initialize the tab's text with a unique value.
                    tab.Text = this.tabControl.GetNewTabText();

                    UltraTabPageControl pageControl = tab.TabPage;

                    // Scrolls the tab strip so that the new tab is visible on the design surface.
                    tab.EnsureTabInView();
                }

                if (transaction != null)
                    transaction.Commit();
            }

            /// <summary>
            /// Depth-first search through the child controls that stops at the first WinForms
            /// TabControl found. Because the search starts at the topmost ancestor, it also
            /// examines this control's own children and its siblings.
            /// </summary>
            private bool ContainsInboxTabControlHelper(Control container)
            {
                foreach (Control c in container.Controls)
                {
                    if (c is System.Windows.Forms.TabControl)
                        return true;

                    // Check sub-controls as well so that deeply nested
                    // inbox tab controls are found.
                    //
                    if ( this.ContainsInboxTabControlHelper( c ) )
                        return true;
                }

                return false;
            }
        }
        #endregion
    }

    #endregion //UltraTabControlBase
}
