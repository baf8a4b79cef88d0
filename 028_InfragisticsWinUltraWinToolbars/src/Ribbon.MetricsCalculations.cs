using System;
using System.Windows.Forms;
using System.Runtime.Serialization;

using Infragistics.Shared;
using System.Drawing;
using Infragistics.Win;

using Infragistics.Win.UltraWinTabControl;

using System.Collections;
using System.Security;
using Microsoft.Win32;
using Infragistics.Win.Misc;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UIAutomation;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;
using SystemButtonId = Infragistics.Win.UltraWinForm.SystemButtonId;

namespace Infragistics.Win.UltraWinToolbars
{
	#region Ribbon

	public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner, Infragistics.Win.UIAutomation.IProvideUIAutomation
	{
		#region RibbonMetrics

		internal partial class RibbonMetrics
		{
			internal static readonly System.Drawing.Size ApplicationMenuButtonSize = new System.Drawing.Size(43, 43);

			internal int PreQatBottomAreaSpacing
			{
				get
				{
					switch (ribbon.ToolbarsManager.StyleResolved)
					{
						case ToolbarStyle.ScenicRibbon:
						case ToolbarStyle.Office2010:
						case ToolbarStyle.Office2013:
							return 0;
 
						default:
							return 1;
					}
				}
			}


			internal void AdjustQatWidthIfNecessary()
			{
				if (this.shouldAdjustQatToolbarWidth)
				{
					QuickAccessToolbar qat = ribbon.QuickAccessToolbar;

					// The flag is cleared before AdjustToolWidths runs, so a Dirty call made
					// during the adjustment can set it again and cause one more pass rather than
					// being lost.
					this.shouldAdjustQatToolbarWidth = false;

					// Only one of the two available widths applies, depending on where the QAT
					// sits. minExtent then sets a floor, so the tools are never squeezed below the
					// toolbar's own minimum plus the style and orb insets. Example: Fluent style
					// with an orb adds 9 + 5 + 2 = 16 to MinimumWidth.
					int avail = (ribbon.IsQatAboveRibbon) ? this.QatTopAreaToolWidthAvailable : this.QatBottomToolWidthAvailable;
					
					int minExtent = qat.MinimumWidth;

					if (ribbon.Style == RibbonStyle.Fluent)
						minExtent += 9;

					if (ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.Orb)
						minExtent += 5;  // left inset from the start of the toolbar

					RibbonStyle style = ribbon.Style;
					if (style == RibbonStyle.Fluent)
						minExtent += 2;  

					if (style == RibbonStyle.Scenic || style == RibbonStyle.Office2010)
						avail -= 10;

					// Scenic and Office2010 give up 10 pixels of the available width, but the
					// result is still raised to minExtent. The toolbar can therefore be wider than
					// the space measured for it.
					avail = Math.Max(avail, minExtent);

					qat.AdjustToolWidths(avail);
				}
			}

			/// <summary>
			/// Dirty clears cached metrics to sentinels (-1, Size.Empty, Default or null) that the
			/// lazy getters read as not yet computed. Several flags may be combined, and each block
			/// checks its own bit independently.
			/// </summary>
			internal void Dirty(RibbonMetricsFlags flags)
			{
				if ((flags & RibbonMetricsFlags.TabStyleChanged) != 0)
					this.tabItemAreaHorizontalInsetExpanded = -1;

				// Do this FIRST!!!! - others depend on it.
				//
				if ((flags & RibbonMetricsFlags.StyleChanged) != 0)
					this.advancedButtonSize = Size.Empty;

				if ((flags & RibbonMetricsFlags.StyleChanged) != 0)
					this.advancedButtonStyle = UIElementButtonStyle.Default;			

				if ((flags & RibbonMetricsFlags.TabStyleChanged) != 0)
					this.tabPageVerticalOverlap = -1;

				if ((flags & RibbonMetricsFlags.GroupToolAreaHeight) != 0)
				{
					this.groupToolAreaHeight	= -1;
					this.smallGroupToolHeight	= -1;
					this.largeGroupToolHeight	= -1;					
				}

				if ((flags & RibbonMetricsFlags.CaptionAreaHeight) != 0)
					this.captionAreaHeight = -1;

				if ((flags & RibbonMetricsFlags.TabPageHeight) != 0)
					this.tabPageHeight = -1;

				if ((flags & RibbonMetricsFlags.MaxAvailableTabAreaSize) != 0)
					maxAvailableTabAreaSize = Size.Empty;

				if ((flags & RibbonMetricsFlags.DefaultGroupCaptionSize) != 0)
					this.defaultGroupCaptionHeight = -1;

				if ((flags & RibbonMetricsFlags.DefaultGroupCaptionHeightWithBorders) != 0)
					this.defaultGroupCaptionHeightWithBorders = -1;

				if ((flags & RibbonMetricsFlags.StyleChanged) != 0)
					this.tabStyle = TabStyle.Default;
				
				if ((flags & RibbonMetricsFlags.TabStyleChanged) != 0)
					this.tabPageBorderStyle = UIElementBorderStyle.Default;

				if ((flags & RibbonMetricsFlags.StyleChanged) != 0)
					this.minTabWidth = -1;

				if ((flags & RibbonMetricsFlags.StyleChanged) != 0)
					this.formCaptionButtonStyle = UIElementButtonStyle.Default;

				if ((flags & RibbonMetricsFlags.StyleChanged) != 0)
					this.collapsedRibbonGroupButtonStyle = UIElementButtonStyle.Default;

				if ((flags & RibbonMetricsFlags.RibbonCaptionChanged) != 0)
				{
					this.parsedCaption = null;
					this.parsedCaptionInactive = null;
				}

				if ((flags & RibbonMetricsFlags.QatSizeChanged) != 0)
				{
					this.qatHeightForAllTools = -1;
					this.qatWidthActual = -1;
					this.qatWidthPreferred = -1;
				}

				if ((flags & RibbonMetricsFlags.StyleChanged) != 0)
					this.qatBottomAreaBorder = UIElementBorderStyle.Default;

				if ((flags & RibbonMetricsFlags.QatBottomAreaHeight) != 0)
					this.qatBottomAreaHeight = -1;

				if ((flags & RibbonMetricsFlags.QatLocationChanged) != 0)
					this.shouldAdjustQatToolbarWidth = true;

				if ((flags & RibbonMetricsFlags.QatBottomAreaWidthAvailable) != 0)
				{
					this.qatBottomToolWidthAvailable = -1;

					if (ribbon.IsQatBelowRibbon)
					{
						// RibbonContainerResize sometimes needs to do the adjusting. THis can happen after the TabItemArea has been
						// dirtied but we don't readjust it because precached sizes are being used.
						//
						if (flags != RibbonMetricsFlags.RibbonContainerResized ||
							qatWidthActual < 0 ||
							qatWidthPreferred < 0 ||
							qatWidthActual < qatWidthPreferred ||
							qatWidthPreferred < this.QatBottomToolWidthAvailable)
						{
							this.shouldAdjustQatToolbarWidth = true;
						}
					}
				}

				if ((flags & RibbonMetricsFlags.QatTopAreaWidthAvailable) != 0)
				{
					// With the QAT above the ribbon, its width is shared with the caption, so the
					// minimum caption width and the actual QAT width are both dropped to force
					// re-measuring.
					this.minimumCaptionAreaWidth = -1;

					this.qatTopAreaToolWidthAvailable = -1;

					if (ribbon.IsQatAboveRibbon)
					{
						this.shouldAdjustQatToolbarWidth = true;
						this.qatWidthActual = -1;
					}
				}

				if ((flags & RibbonMetricsFlags.MaxAvailableTabAreaSize) != 0)
				{
					// Dirty this on any extent change.
					//
					this.showContextualTabGroupCaptions = DefaultableBoolean.Default;
				}

				if ((flags & RibbonMetricsFlags.StyleChanged) != 0)
				{
					this.qatCustomizeButtonWidth = -1;
				}

				if ((flags & RibbonMetricsFlags.MinimumTabItemExtent) != 0)
				{
					this.minimumTabItemExtent = -1;
				}

				if ((flags & RibbonMetricsFlags.RibbonContainerResized) != 0)
				{
					this.hideRibbonArea = DefaultableBoolean.Default;
				}

				// used for contextual tab groups
				if ((flags & RibbonMetricsFlags.TabItemToolbarAvailableWidth) != 0)
				{
					if (null != ribbon.tabItemToolbar)
						ribbon.tabItemToolbar.DirtyLayout();
				}

				// A change to the maximum tab area size also invalidates every tab manager metric,
				// so tab item sizes are measured again.
				if ((flags & RibbonMetricsFlags.MaxAvailableTabAreaSize) != 0)
					ribbon.DirtyTabManager(TabManagerChangeType.AllMetrics);

				// This runs whatever flags were passed, so any call that leaves the caption height
				// dirty refreshes glass. The isCalculatingCaptionHeight check keeps a dirty call
				// made while the height is being measured from triggering a refresh from inside
				// that measurement.
				if (this.captionAreaHeight < 0 && null != ribbon && null != ribbon.toolbarsManager && !this.isCalculatingCaptionHeight)
				{
					ribbon.toolbarsManager.RefreshGlass();
				}

				// The cached application menu button width depends on both the tab font and the
				// style. Resetting it also empties maxAvailableTabAreaSize, because the tab area
				// is laid out after that button.
				if ((flags & RibbonMetricsFlags.TabFontChanged) != 0)
					this.ResetCachedScenicApplicationMenuButtonWidth();

				if ((flags & RibbonMetricsFlags.StyleChanged) != 0)
					this.ResetCachedScenicApplicationMenuButtonWidth();
			}

			internal void Dispose()
			{
				this.ribbon = null;
				this.UnhookUserPreferenceChanged();
			}

			/// <summary>
			/// Returns 0 when the caption area is hidden. Otherwise the height is the largest of
			/// the caption buttons, the QAT, and the active and inactive caption text, plus top and
			/// bottom padding, and never less than the system caption height plus the frame border.
			/// </summary>
			private int CalculateCaptionAreaHeight()
			{
				if (ribbon.IsCaptionAreaVisible == false)
					return 0;

				// start at the height of the caption buttons
				int captionHeight = GetCaptionButtonsSize(false).Height;

				// On glass the padding is taken off the button height here because it is added
				// back in full at the end. The buttons then fill the padded area instead of
				// growing it.
				if (ribbon.IsOnGlassArea)
				{
					captionHeight -= this.CaptionAreaPaddingTopResolved + this.CaptionAreaPaddingBottomResolved;
				}

				// then get the height of the qat in the caption area
				if (ribbon.QuickAccessToolbar.VisibleResolved)
				{
					int qatHeight = this.QatHeight;

					if (ribbon.Style == RibbonStyle.Fluent)
					{
						// Add 3 to compensate for the offset caused by the subtraction of 
						// the QatCaptionAreaOverlap and the drawing offset.
						//
						qatHeight += 3 - this.QatCaptionAreaOverlapResolved;
					}
					else
					{
						qatHeight -= this.QatCaptionAreaOverlapResolved;

						// If themes are not active, take a pixel off the height to fit more in
						if (ribbon.ToolbarsManager.ThemesActive == false)
							qatHeight--;
					}

					captionHeight = Math.Max(captionHeight, qatHeight);
				}

				// Get the height of the ribbon caption
				AppearanceData activeAppData;
				AppearancePropFlags activeFlags;

				activeAppData = new AppearanceData();
				activeFlags =
					  AppearancePropFlags.FontData
					| AppearancePropFlags.FontName | AppearancePropFlags.FontSize
					| AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic
					| AppearancePropFlags.FontStrikeout | AppearancePropFlags.FontUnderline;

				ribbon.ResolveCaptionAreaAppearance(true, ref activeAppData, ref activeFlags);

				Control parentControl = ribbon.RibbonContainer;
				Graphics graphics = DrawUtility.GetCachedGraphics(parentControl);

				try
				{
					GdiDrawStringFlags drawStringFlags = DrawUtility.GetGdiDrawStringFlags(parentControl as UltraControlBase);

					// We need the flags that are appropriate for the caption for how we want to measure
					// the caption
					GdiDrawStringFlags captionDrawStringFlags = ribbon.GetGdiDrawStringFlagsForCaption(drawStringFlags);

					// With no container there is no font to measure with, so the caption text adds
					// nothing and the height comes from buttons, QAT and system minimums alone.
					int activeTextHeight = (parentControl != null)
						? this.ParsedRibbonCaption.CalcSize(graphics, parentControl.Font, ref activeAppData, 0, DefaultableBoolean.False, captionDrawStringFlags).Height
						: 0;

					// Get the height of the inactive ribbon caption
					AppearanceData inactivaAppData;
					AppearancePropFlags inactiveFlags;

					inactivaAppData = new AppearanceData();
					inactiveFlags = 
						  AppearancePropFlags.FontData
						| AppearancePropFlags.FontName | AppearancePropFlags.FontSize
						| AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic
						| AppearancePropFlags.FontStrikeout | AppearancePropFlags.FontUnderline;

					ribbon.ResolveCaptionAreaAppearance(false, ref inactivaAppData, ref inactiveFlags);

					int inactiveTextHeight = (parentControl != null)
						? this.ParsedRibbonCaptionInactive.CalcSize(graphics, parentControl.Font, ref inactivaAppData, 0, DefaultableBoolean.False, captionDrawStringFlags).Height
						: 0;

					// Active and inactive captions can resolve different fonts. Taking the larger
					// height keeps the caption area from changing size when the form gains or
					// loses focus.
					captionHeight = Math.Max(captionHeight, Math.Max(activeTextHeight, inactiveTextHeight));
				}
				finally
				{
					// The cached graphics are released in finally, so a measuring exception cannot
					// leak them.
					DrawUtility.ReleaseCachedGraphics(graphics);
				}

				captionHeight += this.CaptionAreaPaddingTopResolved + this.CaptionAreaPaddingBottomResolved;


				// the height should never be smaller than the size of the caption on the system
				captionHeight = Math.Max(captionHeight, SystemInformation.CaptionHeight + XPThemes.FrameBorderSize.Height);
				
				return captionHeight;
			}

			/// <summary>
			/// Measures the sample text with the resolved default tool appearance. Large tools use
			/// two lines, giving them room for a two-line caption, and small tools use one. The
			/// height is then taken from the button sizing helper with a fixed border allowance of
			/// 16 by 16.
			/// </summary>
			private int CalculateGroupToolHeight(bool largeTools)
			{
				UltraToolbarsManager manager = ribbon.ToolbarsManager;
				Size borderThickness = new Size(16, 16);

				// use a special instance of the appearance so we can mimic
				// the size of the tool being drawn
				AppearanceData appData;
				appData = new AppearanceData();
				
				AppearancePropFlags flags = AppearancePropFlags.FontData;

				ribbon.ResolveDefaultToolAppearance(ref appData, ref flags);

				Size stringSize;
				int height;
				if (largeTools)
				{
					stringSize = manager.MeasureString(ref appData, null, "Wj\r\nWj", false, System.Drawing.Text.HotkeyPrefix.None);
					height = Infragistics.Win.UltraWinToolbars.ButtonTool.CalculateLogicalSizeOfToolInstanceHelper(manager.ImageSizeLargeResolved, stringSize, (TextPlacement)2, borderThickness, (UIElementButtonStyle)6, manager.ShouldToolImagesReserveShadowSpace).Height;
				}
				else
				{
					stringSize = manager.MeasureString(ref appData, null, "Wj", false, System.Drawing.Text.HotkeyPrefix.None);
					height = Infragistics.Win.UltraWinToolbars.ButtonTool.CalculateLogicalSizeOfToolInstanceHelper(manager.ImageSizeSmallResolved, stringSize, (TextPlacement)4, borderThickness, (UIElementButtonStyle)6, manager.ShouldToolImagesReserveShadowSpace).Height;
				}

				return height;

			}

			/// <summary>
			/// Determines the qat display rect
			/// </summary>
			/// <returns></returns>
			/// <remarks>Note that this must be performed with the root area in mind</remarks>
			internal Rectangle CalculateQatRect()
			{
				return this.CalculateQatRect(ribbon.RibbonContainer);
			}

			/// <summary>
			/// Determines the qat display rect.
			/// </summary>
			/// <param name="ribbonContainer">The dock area to which the qat is being docked or it is currently being docked.</param>
			/// <returns></returns>
			/// <remarks>Note that this must be performed with the root area in mind</remarks>
			internal Rectangle CalculateQatRect(UltraToolbarsDockArea ribbonContainer)
			{
				// With no container the rectangle starts at the origin with zero size, and the
				// offsets below are applied to that.
				Rectangle qatRect = new Rectangle();

				if (ribbonContainer != null)
					qatRect = ribbonContainer.ClientAreaRect;

				if (ribbon.IsQatAboveRibbon)
				{
					// start after the orb
					if (ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.Orb)
					{
						// The QAT starts after the orb: 43 wide plus 5 of padding, so X moves by
						// 48.
						qatRect.X += ApplicationMenuButtonSize.Width;
						qatRect.X += 5;  // padding
					}
					else if(ribbon.IsSystemMenuVisibleInCaption(true))
					{
						// To align the top left corner of the icon button rectangle with the top left corner
						// of the ribbon's Menu Bar, there needs to be extra gap from the border to the icon button
						// on Windows 10 or later. Otherwise the Ribbon's Menu Bar will be overlapped
						// by the icon button.
						if(ribbon.ToolbarsManager.IsGlassSupportedResolved && Utilities.IsWin10OrLater &&
							ribbon.ToolbarsManager.FormWindowState == FormWindowState.Normal)
						{
							// The system will add padding on the top and on the left so we don't need to do that for the top.
							qatRect.X += ((Ribbon.RibbonMetrics.SystemMenuIconSize.Width) + 5);
						}
						else
						{
							qatRect.X += Ribbon.RibbonMetrics.SystemMenuIconSize.Width;
						}
					}

					qatRect.Y += this.CaptionAreaPaddingTopResolved;	

					if (ribbon.Style == RibbonStyle.Fluent)
					{
						qatRect.X += 2;  
						qatRect.Y += 2;
						qatRect.Y -= this.QatCaptionAreaOverlapResolved;
					}
					else
					{
						if (ribbon.Style == RibbonStyle.Scenic)
							qatRect.X += 10;							
						else if (ribbon.Style == RibbonStyle.Office2010)
							qatRect.X += 4;

						qatRect.Y -= this.QatCaptionAreaOverlapResolved;

						// Account for the fact that the form takes up more vertical space
						// when it's on a glass form.
						if (ribbon.IsOnGlassArea)
						{
							if (ribbon.ToolbarsManager.FormWindowState == FormWindowState.Normal)
								qatRect.Y -= 3;
						}
					}

					// Above the ribbon the width is the QAT's actual width. Below it, the full
					// available width is used instead.
					qatRect.Width = this.QatWidthActual;

					if (ribbon.Style == RibbonStyle.Scenic || 
						ribbon.Style == RibbonStyle.Office2010 ||
						ribbon.Style == RibbonStyle.Office2013)
					{
						// Assign the Height of the tools that get painted across the Scenic/Office2010/Office2013 Ribbon
						// at the Caption Area.
						qatRect.Height = Math.Max(this.QatHeight, this.CaptionAreaHeight - (this.CaptionAreaPaddingTopResolved - this.QatCaptionAreaOverlapResolved + this.CaptionAreaPaddingBottomResolved));
					}
					else
					{
						// now account for the caption area.
						// Basically, the code is saying to deduct the caption height above QatHeight count
						qatRect.Height = Math.Max(this.QatHeight, this.CaptionAreaHeight - ((this.CaptionAreaPaddingTopResolved - this.QatCaptionAreaOverlapResolved) + 1 + 2 + this.CaptionAreaPaddingBottomResolved));
					}
				}
				else if (ribbon.IsQatBelowRibbon)
				{
					UIElementBorderWidths borderWidths = ribbon.CalculateBorderWidths(this.QatBottomAreaBorderStyle, this.QatBottomAreaBorderSides);

					qatRect.X += borderWidths.Left;
					// Below the ribbon the QAT sits under the caption and tab areas, a
					// style-dependent gap, and the top border of its own area.
					qatRect.Y += this.CaptionAreaHeight + this.TabAreaHeight + this.PreQatBottomAreaSpacing + borderWidths.Top;
					qatRect.Width = this.QatBottomToolWidthAvailable;
					qatRect.Height = this.QatHeight;
				}

				return qatRect;
			}

			internal Rectangle CalculateTabPageLayoutRect(RibbonTabPageLayoutItem tabLayout)
			{

				// A tab shown through a group menu agent starts with no border offset. Its borders
				// are instead subtracted from the height below, and its width is the preferred
				// width rather than being capped by the container.
				UIElementBorderWidths borderWidths = (tabLayout.GroupMenuAgent != null) ? new UIElementBorderWidths() : ribbon.CalculateBorderWidths(this.TabPageBorderStyle);

				UltraToolbarsDockArea ribbonContainer = ribbon.RibbonContainer;
				Rectangle containerClientRect = (ribbonContainer != null) ? ribbonContainer.ClientAreaRect : Rectangle.Empty;
				Rectangle layoutRect = new Rectangle(borderWidths.Left + containerClientRect.X, borderWidths.Top + containerClientRect.Y, ((ILayoutItem)tabLayout).MinimumSize.Width, this.TabPageHeight - (borderWidths.Top + borderWidths.Bottom));

				if (tabLayout.GroupMenuAgent != null)
				{
					layoutRect.Width = ((ILayoutItem)tabLayout).PreferredSize.Width;
					borderWidths = ribbon.CalculateBorderWidths(this.TabPageBorderStyle);
					layoutRect.Height -= (borderWidths.Top + borderWidths.Bottom);

					// There seems to be 2 extra pixels of spacing here.
					layoutRect.Height -= 2;
				}

				if (tabLayout.GroupMenuAgent == null && false == ribbon.IsMinimized_Legacy)
				{
					int width = ribbon.RibbonContainerExtent;
					width -= borderWidths.Left + borderWidths.Right;

					layoutRect.Width = Math.Min(width, ((ILayoutItem)tabLayout).PreferredSize.Width);
					// The tab page overlap is stored as a positive amount and subtracted here,
					// pulling the page up under the tab items.
					layoutRect.Y += this.CaptionAreaHeight + this.TabItemAreaElementHeight + (-this.TabPageVerticalOverlap);
				}

				return layoutRect;
			}

			internal Rectangle CalculateTabItemRect(RibbonTab tab)
			{
				UltraToolbarsDockArea ribbonContainer = ribbon.RibbonContainer;
				int x = 0;

				if (ribbonContainer != null)
					x = ribbonContainer.ClientAreaRect.X;

				FileMenuButtonStyle fileMenuButtonStyle = ribbon.FileMenuButtonStyleResolved;

				if (fileMenuButtonStyle == FileMenuButtonStyle.Orb)
					x += Ribbon.RibbonMetrics.ApplicationMenuButtonSize.Width;
				else if(fileMenuButtonStyle == FileMenuButtonStyle.TabShaped)
					x += this.ScenicApplicationMenuButtonWidth;

				// iterate the items and get the width of all of the tabs up to and including
				// the specified tab
				IList tabs = ribbon.Tabs.VisibleTabs;
				TabManager tabManager = ribbon.TabManager;
				int interTabSpacing = tabManager.InterTabSpacingResolved;

				x += tabManager.SpaceBeforeTabsResolved;

				// Only tabs before the given tab are summed. If the tab is not in VisibleTabs, X
				// ends after every visible tab.
				for (int i = 0, count = tabs.Count; i < count; i++)
				{
					RibbonTab iterTab = (RibbonTab)tabs[i];

					if (iterTab == tab)
						break;

					if (iterTab.VisibleResolved)
					{
						x += tabManager.GetTabItemSize(iterTab).Width;
						x += interTabSpacing;
					}
				}

				int y = this.CaptionAreaHeight;

				// The extra pixel places the tab item just below the caption area.
				y++;

				Size s = tabManager.GetTabItemSize(tab);

				// adjust for the scroll position
				x -= ribbon.tabItemAreaScrollPos;

				return new Rectangle(x, y, s.Width, s.Height);
			}

			internal bool DoesApplicationMenuIntersectTabItemArea()
			{
				// if the file menu is on a tab, then it definitely intersects
				if (ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.TabShaped)
					return true;

				// Account for the area taken by caption padding at the top
				return this.CaptionAreaHeight < Ribbon.RibbonMetrics.ApplicationMenuButtonSize.Height + this.CaptionAreaPaddingTopResolved;
			}

			internal static UIElementBorderStyle GetBorderStyleRegion(UIElementButtonStyle buttonStyle)
			{
				switch(buttonStyle)
				{
					case (UIElementButtonStyle)17:
					case (UIElementButtonStyle)21:
						return (UIElementBorderStyle)10;
					case (UIElementButtonStyle)23:
						return (UIElementBorderStyle)10;
					case (UIElementButtonStyle)25:
						return (UIElementBorderStyle)1;
					default:
						return (UIElementBorderStyle)4;
				}
			}

			/// <summary>
			/// Counts each caption button flag once. RibbonDisplayOptions counts as a button, so it
			/// affects the edge allowance in GetCaptionButtonsSize.
			/// </summary>
			internal static int GetButtonCount(FormCaptionButtons buttons)
			{
				int result = 0;

				if ((buttons & FormCaptionButtons.Close) != 0)
					result++;

				if ((buttons & FormCaptionButtons.Maximize) != 0)
					result++;

				if ((buttons & FormCaptionButtons.Minimize) != 0)
					result++;

				if ((buttons & FormCaptionButtons.Restore) != 0)
					result++;

				if ((buttons & FormCaptionButtons.ContextHelp) != 0)
					result++;

				if ((buttons & FormCaptionButtons.RibbonDisplayOptions) != 0)
					result++;

				return result;
			}

			internal Size GetCaptionButtonSize(SystemButtonId id)
			{
				// Cache the result of this method in the local variable, so we can dip into the toolbars manager for the 
				// touch scaling factor.
				Size return_Size = GetCaptionButtonSizeHelper(id);

				// Adjust for touch mode.
				//
				UltraToolbarsManager toolbarsMgr = ribbon.toolbarsManager;

				// The touch mode scaling is applied after the base size has been chosen, so every
				// branch of the helper is scaled the same way.
				return (toolbarsMgr != null) ? toolbarsMgr.AdjustSizeForTouchMode(return_Size, false) : return_Size;
			}

			/// <summary>
			/// Helper function only for calculating the size of a system button specified by its Id.
			/// By itself it does not adjust for 'Touch' support. 
			/// </summary>
			/// <param name="id"></param>
			/// <returns></returns>
			private Size GetCaptionButtonSizeHelper(SystemButtonId id)
			{
				UltraToolbarsManager toolbarsMgr = ribbon.toolbarsManager;

				// With no toolbars manager the size is empty, and the button adds nothing to width
				// or height.
				if (toolbarsMgr == null)
					return Size.Empty; 
				
				if (toolbarsMgr.StyleResolved == ToolbarStyle.Office2007 && toolbarsMgr.FormDisplayStyleResolved != FormDisplayStyle.StandardToolWindow)
				{
					// this is the size of the buttons in Office2007 style
					return new Size(SystemInformation.CaptionButtonSize.Height, SystemInformation.CaptionButtonSize.Height);
				}
				else if (toolbarsMgr.StyleResolved == ToolbarStyle.Office2013 && toolbarsMgr.FormDisplayStyleResolved != FormDisplayStyle.StandardToolWindow)
				{
					// The size of the caption buttons in Office2013 style, based on the new style.
					//
					return new Size(30, 22);
				}
				else if (toolbarsMgr.ThemesActive)
				{
					// Windows mode button is inconsistent size on XP.
					if (Environment.OSVersion.Version.Major <= 5)
					{
						return new Size(SystemInformation.CaptionButtonSize.Height - 4, SystemInformation.CaptionButtonSize.Height - 4);
					}

					return new Size(SystemInformation.CaptionButtonSize.Width - 4, SystemInformation.CaptionButtonSize.Height - 4);
				}

				// this is the size of the buttons in Windows Classic Style plus the offset used for alignment
				// Changed width st/cont/help buttons on XP from Height - 4 to Height - 2 to match
				// HTMINBUTTON & family
				return new Size(SystemInformation.CaptionButtonSize.Height - 2, SystemInformation.CaptionButtonSize.Height - 4);
			}

			internal Size GetCaptionButtonsSize(bool honorMdiChildActivation)
			{
				return this.GetCaptionButtonsSize(honorMdiChildActivation, false);
			}

			internal Size GetCaptionButtonsSize(bool honorMdiChildActivation, bool isAutoHide)
			{
				int height = 0;
				int width = 0;

				FormCaptionButtons buttons = ribbon.GetCaptionAreaButtons(honorMdiChildActivation, isAutoHide);
				int buttonCount = GetButtonCount(buttons);

				// When DWM reports the system caption button bounds on a glass form, those bounds
				// are used as they stand. The ribbon display options button is added because DWM
				// does not include it. If the call fails or the handle is missing, the buttons are
				// summed below instead.
				if (buttons == FormCaptionButtons.RibbonDisplayOptions || buttonCount == 0)
				{
					if (this.ribbon.IsOnGlassArea && null != this.ribbon.toolbarsManager)
					{
						Form f = this.ribbon.toolbarsManager.DockWithinContainer as Form;

						if (null != f && f.IsHandleCreated)
						{
							NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT();
							int result = NativeWindowMethods.DwmGetWindowAttributeApi(f.Handle
								, 5u // DWMWA_CAPTION_BUTTON_BOUNDS
								, ref rect
								, (uint)System.Runtime.InteropServices.Marshal.SizeOf(rect));

							if (0 == result)
							{
								Size displayButtonSize = Size.Empty;

								if (buttons == FormCaptionButtons.RibbonDisplayOptions)
									displayButtonSize = this.GetCaptionButtonSize(SystemButtonId.RibbonDisplayOptions);

								// The width reported by the dwm does not include the ribbon display options
								// button, so add its width to the reported bounds.
								return new Size(rect.right - rect.left + displayButtonSize.Width, Math.Max(rect.bottom - rect.top, displayButtonSize.Height));
							}
						}
					}
				}

				if ((buttons & FormCaptionButtons.Close) != 0)
				{
					Size closeButtonSize = this.GetCaptionButtonSize(SystemButtonId.Close);
					height = Math.Max( height, closeButtonSize.Height );
					width += closeButtonSize.Width;
				}

				if ((buttons & FormCaptionButtons.Maximize) != 0)
				{
					Size maximumButtonSize = this.GetCaptionButtonSize(SystemButtonId.Maximize);
					height = Math.Max( height, maximumButtonSize.Height );
					width += maximumButtonSize.Width;
				}

				if ((buttons & FormCaptionButtons.Minimize) != 0)
				{
					Size minimumButtonSize = this.GetCaptionButtonSize(SystemButtonId.Minimize);
					height = Math.Max( height, minimumButtonSize.Height );
					width += minimumButtonSize.Width;
				}

				if ((buttons & FormCaptionButtons.Restore) != 0)
				{
					Size restoreButtonSize = this.GetCaptionButtonSize(SystemButtonId.Restore);
					height = Math.Max( height, restoreButtonSize.Height );
					width += restoreButtonSize.Width;
				}

				if ((buttons & FormCaptionButtons.ContextHelp) != 0)
				{
					Size contextHelpButtonSize = this.GetCaptionButtonSize(SystemButtonId.ContextHelp);
					height = Math.Max( height, contextHelpButtonSize.Height );
					width += contextHelpButtonSize.Width;
				}

				if ((buttons & FormCaptionButtons.RibbonDisplayOptions) != 0)
				{
					Size ribbonDisplayOptionsSize = this.GetCaptionButtonSize(SystemButtonId.RibbonDisplayOptions);
					height = Math.Max(height, ribbonDisplayOptionsSize.Height);
					width += ribbonDisplayOptionsSize.Width;
				}

				UltraToolbarsManager manager = ribbon.toolbarsManager;

				// Between themed buttons, 2 pixels are added per gap. Example: 3 buttons add 4.
				// With zero buttons this adds -2, making the width smaller.
				if (manager.StyleResolved == ToolbarStyle.Office2007)
				{
					// do nothing since we've already measured the size of the button in all 3 dimensions
				}
				else if (manager.ThemesActive)
					width += (buttonCount - 1) * 2; // account for the edges between each button
				else
					width += 2;

				return new Size(width, height);
			}

			internal int GetRibbonHeight(bool isAutoHideRibbonPopup)
			{
				int ribbonHeight = 0;

				ribbonHeight += this.CaptionAreaHeight;

				// In AutoHide display mode only the caption counts, unless the size is for the
				// auto-hide popup itself.
				if (!(ribbon.DisplayModeResolved == RibbonDisplayMode.AutoHide) | isAutoHideRibbonPopup)
				{
					if (ribbon.IsTabAreaVisible)
						ribbonHeight += this.TabAreaHeight;

					if (ribbon.IsQatBelowRibbon)
						ribbonHeight += this.QatBottomAreaHeight;
				}

				return ribbonHeight;
			}

			internal int GetStartingTabOffset()
			{
				UltraToolbarsDockArea ribbonContainer = ribbon.RibbonContainer;
				int x = 0;

				if (ribbonContainer != null)
					x = ribbonContainer.ClientAreaRect.X;

				FileMenuButtonStyle fileMenuButtonStyle = ribbon.FileMenuButtonStyleResolved;

				// This matches the X start used by CalculateTabItemRect, but here the scroll
				// position is subtracted before the space before tabs is added. The sum comes out
				// the same either way.
				if (fileMenuButtonStyle == FileMenuButtonStyle.Orb)
					x += Ribbon.RibbonMetrics.ApplicationMenuButtonSize.Width;
				else if (fileMenuButtonStyle == FileMenuButtonStyle.TabShaped)
					x += this.ScenicApplicationMenuButtonWidth;

				// adjust for the scroll position
				x -= ribbon.tabItemAreaScrollPos;

				x += ribbon.TabManager.SpaceBeforeTabsResolved;
				return x;
			}

			/// <summary>
			/// Retrieves the tab item from the specified offset or
			/// null if there is no closest tab item.
			/// </summary>
			/// <param name="offsetX">Offset in the dockarea</param>
			/// <returns>The tab item from the given offset</returns>
			/// <remarks>
			/// <para class="body">
			/// When this method is passed an offset that is in between 
			/// two tabs then the tab that is the closest to the offset 
			/// will be returned.
			/// </para>
			/// </remarks>
			internal RibbonTab GetTabItemFromOffset(int offsetX)
			{
				// No tab is hit-tested unless tabs are actually displayed.
				if (ribbon.TabItemAreaDisplayStyleResolved != TabItemAreaDisplayStyle.DisplayTabs)
				{
					// don't do this lookup if we are not displaying tabs.
					//
					return null;
				}

				IList tabs = ribbon.Tabs.VisibleTabs;
				TabManager tabManager = ribbon.TabManager;
				int interTabSpacing = tabManager.InterTabSpacingResolved;
				int prevOffset = int.MinValue;
				RibbonTab prevTab = null;
				// prevOffset starts at int.MinValue but is only read once prevTab is set, so the
				// subtraction never starts from that value.
				int tabOffset = GetStartingTabOffset();

				for (int i = 0, count = tabs.Count; i < count; i++)
				{
					RibbonTab iterTab = (RibbonTab)tabs[i];

					if (iterTab.VisibleResolved)
					{
						int width = tabManager.GetTabItemSize(iterTab).Width;

						tabOffset += width;

						// if we've reached the offset then return the current tab
						if (tabOffset >= offsetX)
						{
							// The offset lies in the gap before this tab, so return whichever
							// neighbour is nearer. Example: the previous tab ends at 100, spacing
							// is 6 so this tab starts at 106; an offset of 102 gives next = 4 and
							// prev = 2, so the previous tab wins. A tie goes to the later tab.
							if (prevTab != null && offsetX < tabOffset - width)
							{
								// Determine wether to return the previous tab item
								//
								int next = tabOffset - width - offsetX;
								int prev = offsetX - prevOffset;

								if (next <= prev)
									return iterTab;
								else
									return prevTab;
							}
							
							return iterTab;
						}

						// save the tab in case the point is between two tabs
						// determine which one the point is closer to
						prevOffset = tabOffset;
						prevTab = iterTab;

						// account for the space between tabs		
						tabOffset += interTabSpacing;
					}
				}

				// An offset past the last visible tab, or a list with no visible tabs, yields
				// null.
				return null;
			}

			internal Rectangle GetTabItemToolbarRect()
			{
				Rectangle r = Rectangle.Empty;

				if (ribbon.IsTabItemToolbarVisible)
				{
					r.Width = this.TabItemToolbarWidth;
					r.Height = this.TabItemAreaElementHeight;
					
					r.Y = this.CaptionAreaHeight;

					UltraToolbarsDockArea ribbonContainer = ribbon.RibbonContainer;

					if (ribbonContainer != null)
						r.X += ribbonContainer.ClientAreaRect.X;

					r.X += ribbon.RibbonContainerExtent;

					// The tab item toolbar is right-aligned to the container's extent.
					r.X -= r.Width;
				}

				return r;
			}

			/// <summary>
			/// Retrieves the group from the specified offset or
			/// null if there is no group at the given offset.
			/// </summary>
			/// <param name="tab">The tab</param>
			/// <param name="offsetX">Offset in the dockarea</param>
			/// <returns>The group from the given offset</returns>
			/// <remarks>
			/// <para class="body">
			/// When this method is passed an offset that is in between 
			/// two groups then the method will still return null.
			/// </para>
			/// </remarks>
			internal RibbonGroup GetGroupFromOffset(RibbonTab tab, int offsetX)
			{
				// update the layout of the items if necessary - this only
				// supports the selected tab position
				this.VerifyTabLayout(tab, false);

                RibbonGroupCollection rgc = tab.Groups;
                for (int i = 0, count = rgc.Count; i < count; i++)
                {
                    RibbonGroup rg = rgc[i];
                    if (rg.VisibleResolved)
                    {
                        Rectangle r = rg.Layout.LastPosition;
                        if (r.Contains(offsetX, rg.Layout.LastPosition.Top))
                            return rg;
                    }
                }

				return null;
			}

			/// <summary>
			/// The selected tab is laid out elsewhere. Only other tabs are recomputed, unless force
			/// is set.
			/// </summary>
			internal void VerifyTabLayout(RibbonTab tab, bool force)
			{
				// update the layout of the items if necessary - this only
				// supports the selected tab position
				if (force || tab != ribbon.SelectedTab)
				{
					int extent = ribbon.RibbonContainerExtent;
					UIElementBorderWidths borderWidths = ribbon.CalculateBorderWidths(this.TabPageBorderStyle);
					extent -= borderWidths.Left + borderWidths.Right;

					// The extent must be set before LastPosition and the item positions are
					// computed, because both depend on it.
					tab.Layout.SetCurrentExtent(extent);
					tab.Layout.LastPosition = this.CalculateTabPageLayoutRect(tab.Layout);
					tab.Layout.CalculateItemPositions();
				}
			}

			/// <summary>
			/// Collapses the ribbon when either dimension of the form falls below its threshold.
			/// Design mode and an open or opening application menu always keep it shown.
			/// </summary>
			internal bool ShouldHideRibbonArea(System.Drawing.Size formSize)
			{
				// Don't do any autocollapsing when in design mode since the form size may
				// not properly reflect what is in the ribbon at design time. Otherwise
				// could end up hiding the ribbon at design time.
				//
				if (ribbon.IsDesignMode)
					return false;

				// Ignore auto-collapse when the Application Menu is open or opening.
				ApplicationMenu2010 appMenu = ribbon.ApplicationMenu2010;
				if (appMenu != null)
				{
					if (appMenu.IsOpen || appMenu.IsOpening)
						return false;
				}

				return
					formSize.Width < ribbon.AutoCollapseThresholdHorizontalResolved ||
					formSize.Height < ribbon.AutoCollapseThresholdVerticalResolved;
			}

			internal static Infragistics.Win.ThemedWindow.SystemButtonType GetThemedWindowSystemButtonType(SystemButtonId id)
			{
				switch (id)
				{
					case SystemButtonId.Close:
						return Infragistics.Win.ThemedWindow.SystemButtonType.Close;
					case SystemButtonId.Maximize:
						return Infragistics.Win.ThemedWindow.SystemButtonType.Maximize;
					case SystemButtonId.Minimize:
						return Infragistics.Win.ThemedWindow.SystemButtonType.Minimize;
					case SystemButtonId.Restore:
						return Infragistics.Win.ThemedWindow.SystemButtonType.Restore;
					case SystemButtonId.ContextHelp:
						return Infragistics.Win.ThemedWindow.SystemButtonType.Help;
					case SystemButtonId.RibbonDisplayOptions:
						return Infragistics.Win.ThemedWindow.SystemButtonType.Help;
					default:
						return Infragistics.Win.ThemedWindow.SystemButtonType.Close;
				}
			}

			internal void UnhookUserPreferenceChanged()
			{
				try
				{
					// A SecurityException while unhooking is ignored, so Dispose still completes
					// under partial trust.
					SystemEvents.UserPreferenceChanged -= new UserPreferenceChangedEventHandler(SystemEvents_UserPreferenceChanged);
				}
				catch (SecurityException)
				{

				}
			}

			internal void OnToolsChanged(PropChangeInfo pci)
			{
				UltraToolbarsManager manager = ribbon.ToolbarsManager;

				// The QAT size is dirtied only when the manager's tool layout version differs from
				// the stored one.
				if (manager != null &&
					 manager.ToolLayoutVersion != this.toolsLayoutVersion)
				{
					this.Dirty(RibbonMetricsFlags.QatSizeChanged);
				}
			}

			internal void ResetCachedScenicApplicationMenuButtonWidth()
			{
				// set the width to an invalid value
				cachedScenicApplicationMenuButtonWidth = -1;

				// reset the max available tab area size so the new width of the appMenu button is reflected
				maxAvailableTabAreaSize = Size.Empty;
			}

			private void SystemEvents_UserPreferenceChanged(Object sender, UserPreferenceChangedEventArgs e)
			{
				// Dropping the cached caption font makes it resolve again after a system setting
				// changes.
				captionFont = null;
			}
		}

		#endregion // RibbonMetrics
	} 
    #endregion //Ribbon
}
