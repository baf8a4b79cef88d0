/*
 * Supplies the ribbon's tab strip to the shared tab control code. RibbonTabManager subclasses
 * TabManager to change grouping, border and glow drawing, and click behavior, while
 * RibbonTabProvider answers the ITabProvider queries that TabManager makes. Most provider answers
 * are fixed values; the rest are read from the owning Ribbon, its toolbars manager or its
 * RibbonMetrics. The manager is built from ribbon.TabProvider, so both objects read the same
 * ribbon state, such as IsMinimized_Legacy, IsTabPopupOpen and SelectedTab. RibbonMetrics holds
 * layout values that start as -1 or Size.Empty and are filled on first read. The Ribbon members at
 * the end create caption-button appearance objects and a UI Automation provider stub lazily, on
 * first request.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Collections;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.AppStyling;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Misc;
using Infragistics.Win.Notifications;
using Infragistics.Win.Touch;
using Infragistics.Win.UIAutomation;
using System.Windows.Automation.Provider;
using Infragistics.Win.UltraWinStatusBar;
using System.Windows.Forms.VisualStyles;
using System.Windows.Automation;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

namespace Infragistics.Win.UltraWinToolbars
{
	#region Ribbon Class

	/// <summary>
	/// Represents an object that displays ribbon-style UI elements.
	/// </summary>
	/// <remarks>
	/// <para class="body">The <b>Ribbon</b> object is the top-most object in the ribbon object model. It is used to display ribbon UI elements, such as the Caption Area, Tabs (with their associated ToolTip, KeyTip and Icon), Groups (along with their KeyTip, DialogBoxLauncher, and Icon), and Tools. It also contains the TabItemToolbar, which can be used to display additional tools within the Tab row, and the QuickAccessToolbar.</para>
	/// <para class="body">One UltraToolbarsManager is used to host and display one Ribbon.</para>
	/// </remarks>
	public partial class Ribbon : Shared.SubObjectBase, 
		ISerializable, 
		IDeserializationCallback,
		IKeyTipContainer,
		INotificationBadgeSettingsOwner,
        IProvideUIAutomation
	{
		#region Constants
		/// <summary>
		/// Ribbon version of the tab manager. Tabs that belong to a ContextualTabGroup are grouped
		/// and sized by that group and count as priority tabs. A double-click toggles the legacy
		/// minimized state. Office2007 hot-track glow settings are chosen per color scheme and tab
		/// orientation.
		/// </summary>
		internal class RibbonTabManager : TabManager
		{
			#region Member Variables
			/// <summary>
			/// The owning ribbon. Nearly every override reads its style, its minimized and popup
			/// state, or its toolbars manager.
			/// </summary>
			private Ribbon	ribbon;
			#endregion Member Variables

			#region Constants

			/// <summary>
			/// Returned by the MaximumSizeToFitAdjustment override below and kept internal so other
			/// ribbon code can read the same value.
			/// </summary>
			internal const int MaxSizeToFitAdjustment = 18;

			#endregion Constants

			#region Constructor
			
			/// <summary>
			/// The base constructor receives ribbon.TabProvider, so the ribbon's provider must
			/// already exist when this manager is built. The base then gets state and settings from
			/// RibbonTabProvider.
			/// </summary>
			internal RibbonTabManager( Ribbon ribbon ) : base( ribbon.TabProvider )
			{
				this.ribbon = ribbon;
			}
	
			#endregion Constructor

			#region Base Overrides

			/// <summary>
			/// Runs the base mouse-down handling but always reports true, whatever the base did.
			/// </summary>
			protected internal override bool AfterMouseDownTab( UIElement element, ITabItem tab, MouseEventArgs e )
			{
				base.AfterMouseDownTab (element, tab, e);
				return true;
			}

			/// <summary>
			/// Creates the ribbon-specific tab area element and hands it the ribbon, so the tab row
			/// is drawn by ribbon element code.
			/// </summary>
			protected override TabGroupUIElement CreateNewTabAreaElement(UIElement parentElement)
			{
				return new RibbonTabItemAreaUIElement(parentElement, this.ribbon);
			}

			protected internal override void DoubleClickTab(UIElement element, ITabItem tab)
			{
				// toggle the minimized state (presumed to have been done by the first click)
				if (!this.ribbon.ToolbarsManager.IsDesignMode &&
					RibbonDisplayMode.AutoHide != this.ribbon.DisplayModeResolved)
				{
					this.ribbon.IsMinimized_Legacy = !this.ribbon.IsMinimized_Legacy;
				}

				// The base double-click handling runs in every case, including design mode and
				// AutoHide, where the toggle above is skipped.
				base.DoubleClickTab(element, tab);
			}

			protected internal override bool DrawTabBorders(ITabItem tab, ref UIElementDrawParams drawParams)
			{
				// There's no need to draw the borders on the selected tab in office2007. We would
				// draw the tab focus or hottrack borders but we need to pass true to indicate that
				// we were done - see UltraTabPageControlUIElement.DrawBorders;
				//
				bool isSelected = 0 != (base.TabProvider.GetTabItemState(tab) & TabState.Selected);

				// Returning true reports the borders as already handled, so the selected tab gets
				// no base border drawing under the Office2007 toolbar style. Every other tab and
				// style goes to the base.
				if (isSelected && 
					ribbon.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007)
					return true;

				return base.DrawTabBorders(tab, ref drawParams);
			}

			/// <summary>
			/// A RibbonTab whose ContextualTabGroup is null returns null here instead of the base
			/// id. Only items that are not RibbonTabs reach the base.
			/// </summary>
			protected override object GetGroupId(ITabItem tabItem)
			{
				// The ContextualTabGroup is a group in the ContextualTabGroups collection, not the Tab's Group
				RibbonTab ribbonTab = tabItem as RibbonTab;

				if (ribbonTab != null)
					return ribbonTab.ContextualTabGroup;

				return base.GetGroupId(tabItem);
			}

			/// <summary>
			/// Groups created by GetGroupId are ContextualTabGroup objects, so their extent comes
			/// from the group's own preferred width rather than the base calculation.
			/// </summary>
			protected override int GetGroupPreferredExtent(object groupId)
			{
				// The ContextualTabGroup is a group in the ContextualTabGroups collection, not the Tab's Group
				ContextualTabGroup contextualTabGroup = groupId as ContextualTabGroup;

				if (contextualTabGroup != null)
					return contextualTabGroup.CalculatePreferredWidth();

				return base.GetGroupPreferredExtent(groupId);
			}

			/// <summary>
			/// Reuses previousElement when it is already a RibbonTabItemUIElement and creates a new
			/// one only otherwise. When tab is not a RibbonTab, the new element is built with a
			/// null tab.
			/// </summary>
			protected internal override UIElement GetTabItemUIElement(ITabItem tab, UIElement parentElement, UIElement previousElement, TabState state)
			{
				RibbonTab ribbonTab = tab as RibbonTab;
				RibbonTabItemUIElement tabElement = previousElement as RibbonTabItemUIElement;

				if (tabElement == null)
					tabElement = new RibbonTabItemUIElement(parentElement, ribbonTab);

				return tabElement;
			}

			/// <summary>
			/// Must name the same element type that GetTabItemUIElement creates.
			/// </summary>
			protected internal override Type GetTabItemUIElementType(ITabItem tab)
			{
				return typeof(RibbonTabItemUIElement);
			}

			/// <summary>
			/// Contextual tabs, meaning RibbonTabs with a ContextualTabGroup, are the priority
			/// tabs. Plain tabs and objects that are not RibbonTabs are not.
			/// </summary>
			protected override bool IsPriorityTab(ITabItem tab)
			{
				// The ContextualTabGroup is a group in the ContextualTabGroups collection, not the Tab's Group
				RibbonTab ribbonTab = tab as RibbonTab;
				return ribbonTab != null && ribbonTab.ContextualTabGroup != null;
			}

			/// <summary>
			/// After the base leave handling, starts a background fade on the tab's element, but
			/// only when ribbon transitions are enabled. If the tab has no element yet, nothing is
			/// animated.
			/// </summary>
			protected internal override void MouseLeaveTab(ITabItem tab)
			{
				base.MouseLeaveTab(tab);
				bool useAnimations = this.ribbon.AreTransitionsEnabled;

				if (useAnimations)
				{
					UIElement tabElement = base.GetUIElement( tab );
					if ( tabElement != null )
						tabElement.InitiateTransition(UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.FadeBackground);
				}
			}

			/// <summary>
			/// Exposes the shared constant so the base uses the same value as other ribbon code.
			/// </summary>
			protected override int MaximumSizeToFitAdjustment
			{
				get
				{
					return RibbonTabManager.MaxSizeToFitAdjustment;
				}
			}

			protected internal override void ResolveTabLineAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
			{
				// only override to resolve the border color
				RibbonStyle s = this.ribbon.Style;

				// Only the Scenic and Office2010 ribbon styles override the border color. Every
				// other style passes the request to the base unchanged.
				if (s == RibbonStyle.Scenic || s == RibbonStyle.Office2010)
				{
					if ( (requestedProps & AppearancePropFlags.BorderColor) != 0 )
					{
						// Office2010 requirements say to ignore the BorderColor when in high contrast mode
						if (Utilities.IsHighContrast)
						{
							appearanceData.BorderColor = Color.Transparent;
							// XOR clears the BorderColor bit because the enclosing check
							// guarantees it is set. The base then sees the color as already
							// resolved and leaves the transparent value alone.
							requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
						}
						else
						{
							// The border color comes from the selected tab's contextual group.
							// With no selected tab, or a selected tab that is not contextual, the
							// flag stays set and the base resolves the color.
							RibbonTab tab = this.ribbon.SelectedTab;
							ContextualTabGroup group = tab != null ? tab.ContextualTabGroup : null;

							if (null != group)
							{
								appearanceData.BorderColor = group.GetScenicTabPageBorderColor();
								requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
							}
						}
					}
				}

				base.ResolveTabLineAppearance(ref appearanceData, ref requestedProps);
			}

			protected internal override void ShouldDrawGlow(ITabItem tab, out bool shouldDraw, out Color glowColor, out GlowOrientation glowOrientation, out int circleExtentPercentage, out int firstFalloff, out int secondFalloff, out bool drawAmbientGlow)
			{
				// Every out parameter must be assigned before returning, so this early exit fills
				// them all with "no glow" values while a gesture is running.
				if (this.ribbon.ToolbarsManager.GestureInProgress)
				{
					shouldDraw = false;
					glowColor = Color.Empty;
					glowOrientation = GlowOrientation.Bottom;
					circleExtentPercentage = 0;
					firstFalloff = 0;
					secondFalloff = 0;
					drawAmbientGlow = false;
					return;
				}

				// If Style = Office2007 and the tab is hot tracked but neither selected nor focused,
				// put the glow up.
				if (this.ribbon.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007 &&
					tab.HotTrack &&
					((base.TabProvider.GetTabItemState(tab) & (TabState.Selected | TabState.HotTrack)) == TabState.HotTrack) && 
					((base.TabProvider.GetTabItemState(tab) & TabState.Focused) == 0))
				{
					// Reached only for a tab that is hot-tracked but neither selected nor focused.
					// For example, state HotTrack alone passes the masked test, while
					// HotTrack|Selected fails it.
					shouldDraw = true;
					glowColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedGlowColor;

					RibbonTab ribbonTab = tab as RibbonTab;
					bool isSelected = ( TabState.Selected == (base.TabProvider.GetTabItemState(tab) & TabState.Selected) );
					drawAmbientGlow = false;

					// A tab with a custom hot-track appearance, or the system in high contrast,
					// gets the base glow. The base call overwrites every out value assigned so
					// far.
					if (ribbonTab.IsDefaultNonSelectedHotTrackedAppearance == false || Infragistics.Win.Utilities.IsHighContrast)
					{
						base.ShouldDrawGlow(tab, out shouldDraw, out glowColor, out glowOrientation, out circleExtentPercentage, out firstFalloff, out secondFalloff, out drawAmbientGlow );
						return;
					}

					// The contextual flag is only computed under the Black scheme. Under other
					// schemes it stays false, even for contextual tabs.
					bool tabIsContextual = false;
					if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
					{
						if (ribbonTab != null && (ribbonTab.ContextualTabGroup != null))
						{
							tabIsContextual = true;
						}
					}

					// This branch is taken for the Silver scheme, and for Black when the tab is
					// contextual.
					if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver || tabIsContextual == true)
					{

						// Contextual tabs get no glow in these schemes. drawAmbientGlow is not
						// reassigned here because it was already set to false above.
						if (ribbonTab != null  && (ribbonTab.ContextualTabGroup != null))
						{
							shouldDraw = false;
						    glowColor = System.Drawing.Color.Empty;
							glowOrientation = GlowOrientation.Bottom;
						    circleExtentPercentage = 0;
						    firstFalloff = 0;
						    secondFalloff = 0;
						    return;
						}

						// Non-contextual Silver tabs use 40, 5 and 100. The selected check below
						// can only pass here, since selected tabs never reach this block, so
						// Silver always adds the ambient glow.
						circleExtentPercentage = 40;
						firstFalloff = 5;
						secondFalloff = 100;	
						if(Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
						{
							if(isSelected != true)
								drawAmbientGlow = true;
						}
					}
					else
					{
						// The remaining schemes, Blue and non-contextual Black, use 80, 50 and 90.
						circleExtentPercentage = 80;
						firstFalloff = 50;
						secondFalloff = 90;				
					}

					// Contextual tabs have already returned by this point, so tabIsContextual is
					// false here. Blue and Black take the first branch of each case, and other
					// schemes such as Silver take the opposite side. For example, TopLeft with
					// Blue glows at Top, and TopLeft with Silver glows at Bottom.
					switch (base.TabOrientationResolved)
					{
						case TabOrientation.BottomLeft :
						case TabOrientation.BottomRight :
							if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue || 
								(tabIsContextual == false && Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black))
							{
								glowOrientation = GlowOrientation.Bottom;
							}
							else
							{
								glowOrientation = GlowOrientation.Top;
							}
							break;

						case TabOrientation.LeftTop :
						case TabOrientation.LeftBottom :
							if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue || 
								(tabIsContextual == false && Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black))
							{
								glowOrientation = GlowOrientation.Left;
							}
							else
							{
								glowOrientation = GlowOrientation.Right;
							}
							break;

						case TabOrientation.RightTop :
						case TabOrientation.RightBottom :
							if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue || 
								(tabIsContextual == false && Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black))
							{
								glowOrientation = GlowOrientation.Right;
							}
							else
							{
								glowOrientation = GlowOrientation.Left;
							}
							break;

						case TabOrientation.TopLeft :
						default:
							if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue || 
								(tabIsContextual == false && Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black))
							{
								glowOrientation = GlowOrientation.Top;
							}
							else
							{
								glowOrientation = GlowOrientation.Bottom;
							}
							break;
					}	
					
					return;
				}

				// All other cases use the base glow: non-Office2007 styles, tabs that are not
				// hot-tracked, and selected or focused tabs.
				base.ShouldDrawGlow( tab, out shouldDraw, out glowColor, out glowOrientation, out circleExtentPercentage, out firstFalloff, out secondFalloff, out drawAmbientGlow );
				return;
			}

			/// <summary>
			/// Suppresses the highlight glow during a gesture, for a contextual tab that is
			/// selected, and for any focused tab. Everything else is left to the base.
			/// </summary>
			protected internal override bool ShouldSuppressTabHighlightGlow(ITabItem tab)
			{
				if (this.ribbon.ToolbarsManager.GestureInProgress)
					return true;

				RibbonTab ribbonTab = tab as RibbonTab;
				bool tabIsContextual = false;

				if (ribbonTab != null && (ribbonTab.ContextualTabGroup != null))
				{
					tabIsContextual = true;
				}
				
				if((tabIsContextual == true && 
					(base.GetTabItemState(tab) & TabState.Selected) != 0) || 
					(base.GetTabItemState(tab) & TabState.Focused) != 0)
				{
					return true;
				}

				return base.ShouldSuppressTabHighlightGlow( tab );
			}

			protected internal override void TabClick(ITabItem tab)
			{
				// we have to call CloseUp synchronously because otherwise
				// the IsTabPopupOpen would be false...however, its fine if we just
				// don't show a closeup
				if (this.ribbon.IsMinimized_Legacy && this.ribbon.ApplicationMenu2010.IsOpen)
				{
					// Returning here skips the base click entirely, so the split-monitor action
					// below is never changed for this click.
					this.ribbon.ApplicationMenu2010.CloseUp();
					return;
				}

				// The pending action is set to QuitAlwaysAnimate only for the duration of the base
				// click and set to AnimateOnce afterwards.
				this.ribbon.pendingDropDownSplitMonitorAction = SplitMonitorAction.QuitAlwaysAnimate;

				// Keep track of whether the tab pop-up is still open in the base.TabClick method. 
				// If it remains open, we will need to close it when the base once closes due to a potential race condition.
				bool stillOpenAfterBaseDropsDown = this.ribbon.IsTabPopupOpen && this.ribbon.SelectedTab == tab;

				// The base click may select the tab and may open or close the tab popup. The
				// before and after snapshots compare the popup state around this call.
				base.TabClick(tab);

				if (this.ribbon.IsMinimized_Legacy)
				{
					// The base is potentially closing the pop-up due to a race condition, check again if we should drop down after its call. 
					bool isStillOpen = this.ribbon.IsTabPopupOpen && this.ribbon.SelectedTab == tab;

					// DropDown is called only when the "popup open on this tab" state did not
					// change across the base call. Closed before and closed after drops down; open
					// before and open after calls DropDown again. If the base opened or closed the
					// popup itself, no call is made.
					if (stillOpenAfterBaseDropsDown == isStillOpen)
						this.ribbon.DropDown();
				}

				this.ribbon.pendingDropDownSplitMonitorAction = SplitMonitorAction.AnimateOnce;
			}

			#endregion Base Overrides

			#region Protected Virtual Properties

			// underline the selected tab? i.e. "line" it
			protected override System.Drawing.Color TabItemSeparatorColor
			{
				// The Office2010 choice depends on the tab manager's resolved tab style, while the
				// Office2013 choice depends on the ribbon style. Anything else uses the light
				// Office2007 separator color.
				get
				{
					if (this.StyleResolved == TabStyle.Office2010)
					{
						return Office2010ColorTable.Colors.TabItemSeparatorColor;
					}
					else if (this.ribbon.Style == RibbonStyle.Office2013)
					{
						return Office2013ColorTable.Colors.TabItemSeparatorColor;
					}
					else
					{
						return Office2007ColorTable.Colors.RibbonTabItemSeparatorLight;
					}
				}
			}

			// second color for the "line" under the selected tab
			protected override System.Drawing.Color TabItemSeparatorColor2
			{
				// Follows the same precedence as TabItemSeparatorColor, but the fallback is the
				// dark Office2007 separator color.
				get
				{
					if (this.StyleResolved == TabStyle.Office2010)
					{
						return Office2010ColorTable.Colors.TabItemSeparatorColor2;
					}
					else if (this.ribbon.Style == RibbonStyle.Office2013)
					{
						return Office2013ColorTable.Colors.TabItemSeparatorColor2;
					}
					else
					{
						return Office2007ColorTable.Colors.RibbonTabItemSeparatorDark;
					}
				}
			}

			protected override Infragistics.Win.IGControls.MenuStyle TabListContextMenuStyle
			{
				get
				{
					// Maps each toolbar style to the matching menu style for the tab list context
					// menu. Any other toolbar style, or a missing toolbars manager, falls back to
					// the base style.
					if (this.ribbon.ToolbarsManager != null)
					{
						switch (this.ribbon.ToolbarsManager.StyleResolved)
						{
							case ToolbarStyle.Office2000:
								return Infragistics.Win.IGControls.MenuStyle.Office2000;

							case ToolbarStyle.Office2003:
								return Infragistics.Win.IGControls.MenuStyle.Office2003;

							case ToolbarStyle.Office2007:
								return Infragistics.Win.IGControls.MenuStyle.Office2007;

							case ToolbarStyle.OfficeXP:
								return Infragistics.Win.IGControls.MenuStyle.OfficeXP;

							case ToolbarStyle.VisualStudio2005:
								return Infragistics.Win.IGControls.MenuStyle.VisualStudio2005;

							default:
								return base.TabListContextMenuStyle;
						}
					}

					return base.TabListContextMenuStyle;
				}
			}

			/// <summary>
			/// Returns true
			/// </summary>
			protected override bool UsesTabGroups
			{
				get
				{
					return true;
				}
			}
			#endregion Protected Virtual Properties
	
			#region Internal Members

			/// <summary>
			/// Makes the protected base border widths available to other ribbon code, such as the
			/// tab elements.
			/// </summary>
			internal Infragistics.Win.UIElementBorderWidths TabItemBorderWidths
			{
				get
				{
					return base.TabBorderWidths;
				}
			}

			/// <summary>
			/// Draws a Visual Studio 2005 style tab over the full rectangle of the element being
			/// drawn, using the manager's resolved orientation.
			/// </summary>
			internal void DrawVS2005Tab( ref UIElementDrawParams drawParams, System.Drawing.Color baseColor, ITabItem tab )
			{
				base.DrawVisualStudio2005Tab( 
					this.TabOrientationResolved,
					drawParams.Element.Rect,
					ref drawParams, 
					baseColor,
					tab );
			}

			/// <summary>
			/// A reference comparison against the base's current tab area element. It is false when
			/// the base has no such element.
			/// </summary>
			internal bool IsSameTabAreaUIElement(UIElement element)
			{
				return element == base.GetTabAreaUIElement();
			}

			#endregion //Internal Members

            #region ShowTabSeparators

            /// <summary>
            /// Office2010 and Office2013 tab styles always show separators. Other styles use the
            /// base setting.
            /// </summary>
            protected internal override bool ShowTabSeparators
            {
                get
                {
                    if (this.TabProvider.Style == TabStyle.Office2010)
                        return true;

                    if (this.TabProvider.Style == TabStyle.Office2013)
                        return true;

                    return base.ShowTabSeparators;
                }
            }

            #endregion //ShowTabSeparators	
    
		}

		/// <summary>
		/// Answers the tab manager's ITabProvider queries for the ribbon. The layout is fixed: a
		/// single row, top-left orientation, flat layout, and no scroll buttons, close button or
		/// focus cues. Appearance, images, fonts and tab lists are delegated to the ribbon, its
		/// metrics or its toolbars manager.
		/// </summary>
		private class RibbonTabProvider : ITabProvider
		{
			/// <summary>
			/// The owning ribbon that supplies every non-constant answer.
			/// </summary>
			private Ribbon ribbon;

			internal RibbonTabProvider( Ribbon ribbon )
			{
				this.ribbon = ribbon;
			}

			#region ITabProvider Members

			/// <summary>
			/// Tabs can be dragged to a new position only at design time.
			/// </summary>
			public bool AllowTabMoving
			{
				get
				{
					return this.ribbon.ToolbarsManager.IsDesignMode;
				}
			}

			public bool AutoSelect
			{
				get
				{
					return false;
				}
			}

			public int AutoSelectDelay
			{
				get
				{
					// 1000 millisec. No actual reason to for choosing Delay other than
					// it feeling right and not seeming too long or too short.
					return 1000;
				}
			}

			public Font CreateMetricsFont()
			{
				return this.ribbon.CreateTabMetricsFont();
			}

			/// <summary>
			/// The marshalling control is the manager's DockWithinContainer. It is null when the
			/// ribbon has no toolbars manager.
			/// </summary>
			public Control GetMarshallingControl()
			{
				UltraToolbarsManager manager = this.ribbon.ToolbarsManager;

				return manager == null
					? null
					: manager.DockWithinContainer;
			}

			/// <summary>
			/// Builds the tab's state by OR-ing flags. HotTrack needs the ribbon to allow hot
			/// tracking and this tab to be the manager's hot-track item. Selected compares against
			/// the manager's selected item. Focused needs the ribbon's focused item to be this tab.
			/// HotTrack and Focused are dropped while the tab popup is open, but Selected is not. A
			/// null tab yields Normal.
			/// </summary>
			public TabState GetTabItemState(ITabItem tab)
			{
				TabState tabState = TabState.Normal;

				if (tab != null
					&& this.ribbon.CanHotTrack(null)
					&& this.ribbon.TabManager.HotTrackTabItem == tab
					&& !this.ribbon.IsTabPopupOpen)
					tabState |= TabState.HotTrack;

				if (tab != null && this.ribbon.TabManager.SelectedTabItem == tab)
					tabState |= TabState.Selected;

				if (tab != null && this.ribbon.itemWithFocus != null &&
					this.ribbon.itemWithFocus.ItemType == RibbonItemType.TabItem &&
					this.ribbon.itemWithFocus.Context == tab &&
					!this.ribbon.IsTabPopupOpen)
					tabState |= TabState.Focused;

				return tabState;
			}

			public AccessibleObject GetTabParentAccessibleObject()
			{
				return this.ribbon.RibbonTabItemAreaAccessibilityObject;
			}

			public bool HotTrack
			{
				get
				{
					// Point of this special check is to not turn HotTrack 
					// on when we are in Popup mode for Scenic and Office2010 Style
					if (ribbon.Style == RibbonStyle.Scenic || ribbon.Style == RibbonStyle.Office2010)
					{
						// With Scenic or Office2010 styles, hot tracking is turned off only while
						// the ribbon is minimized and its tab popup is showing. Every other case
						// reports true.
						if (this.ribbon.IsMinimized_Legacy && this.ribbon.IsTabPopupOpen )
							return false;
					}								
					return true;
				}
			}

			public HotkeyPrefix HotkeyPrefix
			{
				get
				{
					return HotkeyPrefix.Show;
				}
			}

			public ImageList ImageList
			{
				get
				{
					return this.ribbon.ImageList;
				}
			}

			public System.Drawing.Size ImageSize
			{
				get
				{
					return this.ribbon.ImageSize;
				}
			}

			public Color ImageTransparentColor
			{
				get
				{
					return this.ribbon.ToolbarsManager.ImageTransparentColorResolved;
				}
			}

			public Infragistics.Win.DefaultableInteger InterRowSpacing
			{
				get
				{
					return DefaultableInteger.Default;
				}
			}

			/// <summary>
			/// Office2013 places 3 units between tabs. Other styles leave the spacing at the
			/// default.
			/// </summary>
			public Infragistics.Win.DefaultableInteger InterTabSpacing
			{
				get
				{
					if (this.ribbon.Style == RibbonStyle.Office2013)
					{
						return new DefaultableInteger(3);
					}
					return DefaultableInteger.Default;
				}
			}

			public System.Drawing.Size MaxAvailableTabAreaSize
			{
				get
				{
					return this.ribbon.Metrics.MaxAvailableTabAreaSize;
				}
			}

			public int MaxTabWidth
			{
				get
				{
					// No limit for Ribbon tabs 
					return 0;
				}
			}

			/// <summary>
			/// With at most one row and multi-row selection disabled, the tab strip never wraps
			/// into more rows.
			/// </summary>
			public int MaxVisibleTabRows
			{
				get
				{
					return 1;
				}
			}

			public int MinTabWidth
			{
				get
				{
					return this.ribbon.Metrics.MinTabWidth;
				}
			}

			public MultiRowSelectionStyle MultiRowSelectionStyle
			{
				get
				{
					return MultiRowSelectionStyle.Disabled;
				}
			}

			/// <summary>
			/// Client-area appearance resolution is passed straight to the ribbon instance.
			/// </summary>
			public void ResolveClientAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				this.ribbon.ResolveTabClientAreaAppearance( ref appearance, ref requestedProps );
			}

			/// <summary>
			/// The default appearance comes from a static Ribbon method, so it does not depend on
			/// this ribbon's own settings.
			/// </summary>
			public void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				Infragistics.Win.UltraWinToolbars.Ribbon.ResolveTabHeaderAreaAppearance(ref appearance, ref requestedProps);
			}

			public void ResolveScrollButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				// No action 
			}

			public void ResolveScrollTrackAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				// No action 
			}

			public ScaleImage ScaleImages 
			{
				get
				{ 
					return ScaleImage.SystemMetrics;
				}
			}

			public ScrollArrowStyle ScrollArrowStyle
			{
				get
				{
					return ScrollArrowStyle.None;
				}
			}

			public UIElementButtonStyle ScrollButtonStyle
			{
				get
				{
					return UIElementButtonStyle.Default;
				}
			}

			public ScrollButtonTypes ScrollButtonTypes
			{
				get
				{
					return ScrollButtonTypes.None;
				}
			}

			public TabScrollButtons ScrollButtons
			{
				get
				{
					return TabScrollButtons.None;
				}
			}

			public int ScrollTrackExtent
			{
				get
				{
					return 0;
				}
			}

			public bool ShowButtonSeparators
			{
				get
				{
					return false;
				}
			}

			public bool ShowCloseButton
			{
				get
				{
					// No Tab Close Button for the Ribbon
					return false;
				}
			}

			public bool ShowFocus
			{
				get
				{
					return false;
				}
			}

			public bool ShowToolTips
			{
				get 
				{
					// Tooltips are shown for every ToolTipDisplayStyle except None.
					return this.ribbon.ToolbarsManager.ToolTipDisplayStyle != ToolTipDisplayStyle.None;
				}
			}

			public TabStyle Style
			{
				get
				{
					return this.ribbon.Metrics.TabStyle;
				}
			}

			public UIElementButtonStyle TabButtonStyle
			{
				get
				{
					return this.ribbon.Metrics.DialogBoxLauncherStyle;
				}
			}

			public TabLayoutStyle TabLayoutStyle
			{
				get
				{
					return TabLayoutStyle.Flat;
				}
			}

			public TabOrientation TabOrientation
			{
				get
				{
					return TabOrientation.TopLeft;
				}
			}

			public Size TabPadding
			{
				get
				{
					// Provide 1 pixel of padding at top for drawing selected tab
					return new Size( 0, 1 );
				}
			}

			public Size TabSize
			{
				get
				{
					// Only a tab-shaped file menu button sets a fixed tab height, with width 0.
					// Other button styles return Size.Empty.
					if (this.ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.TabShaped)
					{
						int requiredExtent = 23;

						RibbonTabItemToolbar tabItemToolbar = this.ribbon.TabItemToolbar;

						// A visible tab-item toolbar raises the minimum of 23 to the toolbar's
						// height. Otherwise the image height plus 6 is used. For example, with
						// small images 16 high, max(23, 22) gives 23; with large images 32 high,
						// max(23, 38) gives 38.
						if (tabItemToolbar.VisibleResolvedInternal)
						{
							requiredExtent = Math.Max(requiredExtent, tabItemToolbar.Height);
						}
						else
						{
							requiredExtent = Math.Max(requiredExtent, (tabItemToolbar.UseLargeImagesResolved
								? this.ribbon.ToolbarsManager.ImageSizeLargeResolved.Height
								: this.ribbon.ToolbarsManager.ImageSizeSmallResolved.Height) + 6);
						}

						return new Size(0, requiredExtent);
					}
					else
					{
						return Size.Empty;
					}
				}
			}

			public System.Collections.IList Tabs
			{
				get
				{
					// Only visible tabs are listed, and VisibleTabsCount reads the count from the
					// same collection, so the two agree.
					return this.ribbon.Tabs.VisibleTabs;
				}
			}

			public int TabsPerRow
			{
				get
				{
					// Pull some arbitrary number for the Ribbon
					return 3;
				}
			}

			public TextOrientation TextOrientation
			{
				get
				{
					return TextOrientation.Horizontal;
				}
			}

			public int VisibleTabsCount
			{
				get
				{
					return this.ribbon.Tabs.VisibleTabsCount;
				}
			}

			#endregion
		}

		internal partial class RibbonMetrics
		{
			/// <summary>
			/// Back-reference used to reach the toolbars manager when computing cached sizes.
			/// </summary>
			private Ribbon ribbon;


			#region Member Variables
			private Infragistics.Win.UIElementButtonStyle advancedButtonStyle;
			#endregion //Member Variables
			
			#region Constants

			private const int MinVisibleTabWidth = 20;
			
			internal const int CaptionAreaPaddingTop = 4;
			internal const int ApplicationMenuButtonBottomPadding = 4;

			internal const int ContextualTabCaptionBorderOverlap = 1;
			internal const int CaptionAreaPaddingBottom = 2;
			internal const int TabItemAreaPaddingTop = 1;

			internal const int ThemedButtonSpacing = 2;
			internal const int UnthemedSpaceBeforeCloseButton = 2;
			internal const int TabAreaShadowHeight = 1;
			internal const int GlassBorderIconOffset = 5;

			#endregion //Constants

			#region Constructor

			/// <summary>
			/// Initializes a new <b>RibbonMetrics</b> instance.
			/// </summary>
            internal RibbonMetrics(Ribbon ribbon)
			{
				this.ribbon = ribbon;
				
				// A SecurityException while subscribing is swallowed so construction still
				// succeeds; the metrics then get no preference-change notifications. SystemEvents
				// events are static, so a successful subscription keeps this instance reachable
				// until the handler is removed.
				try
				{
					Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler(this.SystemEvents_UserPreferenceChanged);
				}
                catch (System.Security.SecurityException)
                {
                }
			}
			#endregion // Constructor

			private int tabItemAreaHorizontalInsetExpanded = -1;
			#region DialogBoxLauncherSize

			/// <summary>
			/// Computed on the first read: the launcher glyph size adjusted for touch mode, plus 4
			/// in each direction, plus the button border widths for the current launcher style. For
			/// example, a 16x16 glyph with 1-pixel borders gives 22x22. Because 4 is always added,
			/// the cached size is never empty afterwards, so later reads return it directly.
			/// </summary>
			internal Size DialogBoxLauncherSize
			{
				get
				{
					if ( this.advancedButtonSize.IsEmpty )
					{
						Image tempImage = this.ribbon.ToolbarsManager.GetDialogBoxLauncherGlyph();

                        this.advancedButtonSize = this.ribbon.ToolbarsManager.AdjustSizeForTouchMode(tempImage.Size, TouchElementSizes.RibbonGroupDialogBoxLauncher);

						this.advancedButtonSize.Width += 4;
						this.advancedButtonSize.Height += 4;

						// Even if the DialogBoxLauncher is borderless, we should still account for the border space, since we will still
						// report that the RibbonGroup extends to the border, allowing a 1px wide band between this and other RibbonGroups.
						UIElementBorderWidths borderWidths = DrawUtility.CalculateButtonBorderWidths( this.DialogBoxLauncherStyle, default(UIElementButtonState), Border3DSide.All, null, true );
						this.advancedButtonSize.Width += borderWidths.Left + borderWidths.Right;
						this.advancedButtonSize.Height += borderWidths.Bottom + borderWidths.Top;
					}

					return this.advancedButtonSize;
				}
			}

            #endregion // DialogBoxLauncherSize

            #region Member Variables

            /// <summary>
            /// Size.Empty means the size has not been computed yet. DialogBoxLauncherSize fills
            /// this field on its first read.
            /// </summary>
            private Size advancedButtonSize = Size.Empty;

            private int tabPageVerticalOverlap = -1;
			private int groupToolAreaHeight = -1;

			private Infragistics.Win.UltraWinTabs.TabStyle tabStyle;

			private int captionAreaHeight = -1;
			private int tabPageHeight = -1;

			private Infragistics.Win.UIElementBorderStyle tabPageBorderStyle;
            private Infragistics.Win.UIElementButtonStyle formCaptionButtonStyle;

			private Size maxAvailableTabAreaSize = Size.Empty;
			private int minAvailableTabAreaWidth = -1;

            private int defaultGroupCaptionHeight = -1;

			private int smallGroupToolHeight = -1;
			private int largeGroupToolHeight = -1;

			private int minTabWidth = -1;

			private int defaultGroupCaptionHeightWithBorders = -1;

			private Infragistics.Win.UIElementButtonStyle collapsedRibbonGroupButtonStyle;

			#region RVK

			private int qatHeightForAllTools = -1;
			private int qatWidthActual = -1;
			private int qatWidthPreferred = -1;
			private int qatBottomAreaHeight = -1;
			private int qatBottomToolWidthAvailable = -1;
			private int qatTopAreaToolWidthAvailable = -1;

			private bool shouldAdjustQatToolbarWidth = true;

			private int qatCustomizeButtonWidth = -1;

			internal const int QatCurveWidthExtent = 12;
			internal const int QatSpaceAfterMenuCircle = 5;
			internal const int QatRightRegionWidth = 9;
			internal const int QatLeftEdgePadding = 2;
			internal const int QatCaptionAreaOverlap = 0;
			internal const int QatTopEdgePadding = 2;
			internal const int QatBottomEdgePadding = 1;
			internal const int QatTopPreCustomizeToolSpace = 1;
			internal const int QatTopPostCustomizeToolSpace = 2;
			internal const int QatSeparatorWidth = 10;
            internal const int Office2010QatSeparatorWidth = 4;

			#endregion //RVK

			private int minimumTabItemExtent = -1;
			private int minimumCaptionAreaWidth = -1;
			private Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue parsedCaption;
			private Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue parsedCaptionInactive;
			private Infragistics.Win.UIElementBorderStyle qatBottomAreaBorder;

			#region ShowContextualTabGroupCaptions

			const int MinimumCaptionWidth = 35;

			private Infragistics.Win.DefaultableBoolean showContextualTabGroupCaptions;

			#endregion //ShowContextualTabGroupCaptions	
    
			#region HideRibbonArea

			private Infragistics.Win.DefaultableBoolean hideRibbonArea;

			#endregion //HideRibbonArea	
    
			#region PagerButtonExtent

			private const int MinimumPagerButtonExtent = 10;
			private const int DefaultPagerButtonExtent = 12;

			/// <summary>
			/// Starts at the default extent of 12. MinimumPagerButtonExtent of 10 is kept next to
			/// it.
			/// </summary>
			private int pagerButtonExtent = RibbonMetrics.DefaultPagerButtonExtent;

			#endregion //PagerButtonExtent	
    
			private Font captionFont;

			private bool isCalculatingCaptionHeight;

			private int toolsLayoutVersion = int.MinValue;		
			private int cachedScenicApplicationMenuButtonWidth = -1;	

            #endregion // Member Variables
        }

		#endregion Constants

		#region Properties

        #region Internal Properties

        #region CaptionButtonsAppearances

        /// <summary>
        /// Returns null for an index outside the range 0 to count-1; for example, with a count of
        /// 3, index 3 returns null. Otherwise the holder array is created if needed, and the slot
        /// is filled on first use with a new object whose property changes are routed to
        /// SubObjectPropChangeHandler.
        /// </summary>
        private CaptionButtonsAppearances GetCaptionButtonsAppearances(int index)
        {
            int count = CaptionButtonsAppearancesPropertyCount;
            if (index < 0 || index >= count)
            {
                return null;
            }

            CreateCaptionButtonsAppearancesHolderArray(count);

            if (captionButtonsAppearancesHolder[index] == null)
            {
                captionButtonsAppearancesHolder[index] = new CaptionButtonsAppearances(this.ToolbarsManager);

                captionButtonsAppearancesHolder[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            return captionButtonsAppearancesHolder[index];
        }

        /// <summary>
        /// Allocates the array only once. A later call with a different propertyCount keeps the
        /// existing array and its length.
        /// </summary>
        internal void CreateCaptionButtonsAppearancesHolderArray(int propertyCount)
        {
            if (captionButtonsAppearancesHolder == null)
            {
                captionButtonsAppearancesHolder = new CaptionButtonsAppearances[propertyCount];
            }
        }

        /// <summary>
        /// Never creates anything. It is true only when the slot already holds an object with at
        /// least one button appearance set or a non-null Tag.
        /// </summary>
        internal bool GetHasCaptionButtonsAppearances(int index)
        {
            int count = CaptionButtonsAppearancesPropertyCount;
            if (index < 0 || index >= count)
            {
                return false;
            }

            if (captionButtonsAppearancesHolder == null)
            {
                return false;
            }

            CaptionButtonsAppearances appearancesObject = captionButtonsAppearancesHolder[index];

            return
                appearancesObject != null
                && (
                appearancesObject.HasCloseButtonAppearances
                || appearancesObject.HasContextHelpButtonAppearances
                || appearancesObject.HasDefaultButtonAppearances 
                || appearancesObject.HasMaximizeButtonAppearances
                || appearancesObject.HasMinimizeButtonAppearances
                || appearancesObject.HasRestoreButtonAppearances
                || appearancesObject.HasRibbonDisplayOptionsButtonAppearances
                || appearancesObject.Tag != null
                );
        }

        /// <summary>
        /// Checks GetHasCaptionButtonsAppearances first, so an empty slot is never dereferenced
        /// when its ShouldSerialize is called.
        /// </summary>
        internal bool GetShouldSerializeCaptionButtonsAppearances(int index)
        {
            int count = CaptionButtonsAppearancesPropertyCount;
            if (index < 0 || index >= count)
            {
                return false;
            }

            return GetHasCaptionButtonsAppearances(index)
                && captionButtonsAppearancesHolder[index].ShouldSerialize();
        }

        /// <summary>
        /// Resets only a slot that already has content. Out-of-range indexes and empty slots are
        /// ignored, and no object is created.
        /// </summary>
        internal void ResetCaptionButtonsAppearances(int index)
        {
            int count = CaptionButtonsAppearancesPropertyCount;
            if (index < 0 || index >= count)
            {
                return;
            }

            if (GetHasCaptionButtonsAppearances(index))
            {
                captionButtonsAppearancesHolder[index].Reset();
            }
        }

        /// <summary>
        /// Unhooks, disposes and clears each filled slot but keeps the array. A later
        /// GetCaptionButtonsAppearances call creates a fresh object for that slot.
        /// </summary>
        internal void DisposeCaptionButtonsAppearances()
        {
            if (captionButtonsAppearancesHolder != null)
            {
                int count = CaptionButtonsAppearancesPropertyCount;
                for (int i = 0; i < count; i++)
                {
                    CaptionButtonsAppearances item = captionButtonsAppearancesHolder[i];
                    if (null != item)
                    {
                        item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                        item.Dispose();
                        captionButtonsAppearancesHolder[i] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Number of properties on CaptionButtonsAppearances class
        /// </summary>
        /// <remarks>
        /// Each derived class which returns a different number of properties would need to override this property
        /// </remarks>
        protected internal virtual int CaptionButtonsAppearancesPropertyCount
        {
            get
            {
                return 3;
            }
        }

        #endregion CaptionButtonsAppearances

        #endregion Internal Properties

        #region Private Properties

        #region UIAutomationProvider

        /// <summary>
        /// The stub is created on first request, once the ribbon has a UI element. Until then this
        /// returns null, and each later call tries again; after that the same stub's provider is
        /// returned.
        /// </summary>
        IRawElementProviderFragment IProvideUIAutomation.UIAutomationProvider
        {
            get
            {
                if (null == this.uiaProviderStub)
                {
                    UIElement uiElem = this.UIElement;
                    if (null != uiElem)
                    {
                        this.uiaProviderStub = new RibbonUiaProviderStub(uiElem);
                    }
                }

                if (null == this.uiaProviderStub)
                    return null;

                return this.uiaProviderStub.Provider;
            }
        }

        #endregion UIAutomationProvider

        #endregion // Private Properties

        #endregion Properties
    }

	#endregion // Ribbon Class
}
