/*
 * Computes the layout measurements and visual styles a ribbon needs to size and draw its caption,
 * tabs, tab page, groups and Quick Access Toolbar. Most properties are computed lazily and cached
 * in a field, using a negative integer, a Default enum value, null or Size.Empty to mean "not
 * computed yet". Many values build on others, so reading one property can compute a chain of them:
 * TabAreaHeight draws on TabPageHeight, which draws on GroupToolAreaHeight and the tool heights.
 * The toolbar style or ribbon style decides most results, and the mapping is fixed once the cache
 * is filled. A few properties, such as the border sides, insets and toolbar sizes, are not cached
 * and reflect current state on every read.
 */
using System;
using Infragistics.Shared;
using System.Runtime.Serialization;
using System.ComponentModel.Design;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;

using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.Notifications;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

namespace Infragistics.Win.UltraWinToolbars
{
    #region Ribbon
    public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer, 
						  Infragistics.Win.Notifications.INotificationBadgeSettingsOwner,
                          Infragistics.Win.UIAutomation.IProvideUIAutomation
    {

		#region RibbonMetrics Class

		internal partial class RibbonMetrics
		{
			#region Properties

			#region DialogBoxLauncherStyle

			/// <summary>
			/// Maps the toolbars manager's resolved toolbar style to a button style and caches it.
			/// A style not listed in the switch leaves the field at Default, so the switch runs
			/// again on the next read and Default is returned. PagerButtonStyle and, by fallback,
			/// CollapsedRibbonGroupButtonStyle share this value.
			/// </summary>
			internal UIElementButtonStyle DialogBoxLauncherStyle
			{
				get
				{
					// Default is the "not computed" marker; any other value is returned from the
					// cache unchanged.
					if ( this.advancedButtonStyle == UIElementButtonStyle.Default )
					{
						switch ( this.ribbon.ToolbarsManager.StyleResolved )
						{
							case ToolbarStyle.Office2000:
								this.advancedButtonStyle = UIElementButtonStyle.ToolWindowCaptionButton;
								break;
							case ToolbarStyle.WindowsVista:
							case ToolbarStyle.Office2003:
								this.advancedButtonStyle = UIElementButtonStyle.ButtonSoft;
								break;
							case ToolbarStyle.OfficeXP:
								this.advancedButtonStyle = UIElementButtonStyle.FormCaptionButton;
								break;
							case ToolbarStyle.VisualStudio2005:
								this.advancedButtonStyle = UIElementButtonStyle.ButtonSoftEtched;
								break;
							case ToolbarStyle.Office2007:
								this.advancedButtonStyle = UIElementButtonStyle.ToolbarQATCustomization;
								break;
							case ToolbarStyle.ScenicRibbon:
								this.advancedButtonStyle = UIElementButtonStyle.ScenicContextualTabGroupCaptionButton;
								break;
							case ToolbarStyle.Office2010:
								this.advancedButtonStyle = UIElementButtonStyle.ToolbarQATCustomizationOffice2010;
								break;
							case ToolbarStyle.Office2013:
								this.advancedButtonStyle = UIElementButtonStyle.ToolbarQATCustomizationOffice2013;
								break;
						} // switch ( this.ribbon.ToolbarsManager.StyleResolved )
					}

					return this.advancedButtonStyle;
				}

			}
			#endregion // DialogBoxLauncherStyle

			#region CaptionAreaHeight

			/// <summary>
			/// Computes the caption area height once while the cache is negative and returns the
			/// cached value after that.
			/// </summary>
			internal int CaptionAreaHeight
			{
				get
				{
					if ( this.captionAreaHeight < 0 )
					{
						// The previous flag value is saved and restored, not simply cleared. A
						// nested read that arrives while an outer calculation is running therefore
						// leaves the outer flag set.
						bool old = this.isCalculatingCaptionHeight;

						this.isCalculatingCaptionHeight = true;

						this.captionAreaHeight = this.CalculateCaptionAreaHeight();

						this.isCalculatingCaptionHeight = old;
					}

					return this.captionAreaHeight;
				}
			}

			#endregion CaptionAreaHeight

			#region CaptionAreaPaddingBottom

			// The padding depends on the style of the Ribbon.
			//
			internal int CaptionAreaPaddingBottomResolved
			{
				// Not cached: Scenic, Office2010 and Office2013 ribbons use no bottom caption
				// padding, and every other style uses 2.
				get
				{
                    if ( this.ribbon.Style == RibbonStyle.Scenic || this.ribbon.Style == RibbonStyle.Office2013 || this.ribbon.Style == RibbonStyle.Office2010 )						
                        return 0;

					return 2;
                }
			}
			
			#endregion CaptionAreaPaddingBottom

            #region CaptionAreaPaddingTopResolved

            /// <summary>
            /// An Office2013 ribbon on a form that is not maximized gets no top padding. Every
            /// other case uses the themed frame border width, truncated to an int.
            /// </summary>
            internal int CaptionAreaPaddingTopResolved
            {
                get
                {
                    if ( this.ribbon.Style == RibbonStyle.Office2013 &&
                        FormWindowState.Maximized != this.ribbon.ToolbarsManager.FormWindowState )
                        return 0;

                    return ( int )XPThemes.FrameBorderSize.Width;
                }
            } 
            #endregion // CaptionAreaPaddingTopResolved

			#region CaptionFont

			/// <summary>
			/// Takes the system caption font on first read and keeps that instance, so later system
			/// font changes are not seen while the field is non-null.
			/// </summary>
			internal Font CaptionFont
			{
				get
				{
					if ( this.captionFont == null )
					{
						this.captionFont = SystemFonts.CaptionFont;
					}

					return captionFont;
				}
			}
			#endregion // CaptionFont

			#region CollapsedRibbonGroupButtonStyle

			// whenever the ribbon group is collapsed to a single button style
			// 
			internal UIElementButtonStyle CollapsedRibbonGroupButtonStyle
			{
				// When nothing is cached, this falls back to the dialog box launcher style. If
				// that is still Default, this stays Default and the fallback is tried again on the
				// next read.
				get
				{
					if ( this.collapsedRibbonGroupButtonStyle == UIElementButtonStyle.Default )
						this.collapsedRibbonGroupButtonStyle = this.DialogBoxLauncherStyle;

					return this.collapsedRibbonGroupButtonStyle;
				}
			}

			#endregion // CollapsedRibbonGroupButtonStyle

			#region DefaultGroupCaptionHeight

			/// <summary>
			/// Measures the caption of a group by passing null rather than a specific group, and
			/// caches the height while the field is negative.
			/// </summary>
			internal int DefaultGroupCaptionHeight
			{
				get
				{
					if ( this.defaultGroupCaptionHeight < 0 )
					{
						this.defaultGroupCaptionHeight = this.ribbon.CalculateGroupCaptionSize( null ).Height;
					}

					return this.defaultGroupCaptionHeight;
				}
			}
			#endregion // DefaultGroupCaptionHeight

			#region DefaultGroupCaptionHeightWithBorders

			/// <summary>
			/// Adds only the bottom group border width to DefaultGroupCaptionHeight, and caches the
			/// sum separately from that height.
			/// </summary>
			internal int DefaultGroupCaptionHeightWithBorders
			{
				get
				{
					if ( this.defaultGroupCaptionHeightWithBorders < 0 )
					{
                        this.defaultGroupCaptionHeightWithBorders = this.DefaultGroupCaptionHeight + this.ribbon.GetGroupBorderWidths().Bottom;
					}

					return this.defaultGroupCaptionHeightWithBorders;
				}
			}
			#endregion // DefaultGroupCaptionHeightWithBorders

			#region FormCaptionButtonStyle

			/// <summary>
			/// Resolves the style of the form caption buttons. It reads the toolbarsManager field
			/// directly so it can handle a missing manager, which gets ToolbarQATCustomization.
			/// Every branch assigns a non-Default style, so the value is computed once.
			/// </summary>
			internal UIElementButtonStyle FormCaptionButtonStyle
			{
				get
				{
					if ( this.formCaptionButtonStyle == UIElementButtonStyle.Default )
					{
						UltraToolbarsManager mgr = this.ribbon.toolbarsManager;

						if ( mgr == null )
							this.formCaptionButtonStyle = UIElementButtonStyle.ToolbarQATCustomization;
						else
						{
							// A WindowsXP form display style overrides the toolbar style and
							// always yields plain buttons.
							if ( mgr.FormDisplayStyleResolved == FormDisplayStyle.WindowsXP )
								this.formCaptionButtonStyle = UIElementButtonStyle.Button;
							else
							{
								switch ( mgr.StyleResolved )
								{
									// In high contrast the Office2010, Office2013 and Office2007
									// styles switch to WindowsXPCommandButton instead of their
									// themed QAT customization style.
									case ToolbarStyle.Office2010:
										this.formCaptionButtonStyle =
											Infragistics.Win.Utilities.IsHighContrast
											? UIElementButtonStyle.WindowsXPCommandButton :
											UIElementButtonStyle.ToolbarQATCustomizationOffice2010;
										break;
									case ToolbarStyle.Office2013:
										this.formCaptionButtonStyle =
											Infragistics.Win.Utilities.IsHighContrast
											? UIElementButtonStyle.WindowsXPCommandButton :
											UIElementButtonStyle.ToolbarQATCustomizationOffice2013;
										break;
									case ToolbarStyle.WindowsVista:
										this.formCaptionButtonStyle = UIElementButtonStyle.ControlBoxButtonOffice2003;
										break;

									case ToolbarStyle.Office2007:
										this.formCaptionButtonStyle =
											Infragistics.Win.Utilities.IsHighContrast
											? UIElementButtonStyle.WindowsXPCommandButton :
											UIElementButtonStyle.ToolbarQATCustomization;
										break;

									case ToolbarStyle.VisualStudio2005:
									case ToolbarStyle.OfficeXP:
									case ToolbarStyle.Office2003:
									case ToolbarStyle.ScenicRibbon:
									case ToolbarStyle.Office2000:
										this.formCaptionButtonStyle = UIElementButtonStyle.Button;
										break;

									default:
										this.formCaptionButtonStyle = UIElementButtonStyle.Button;
										break;
								}
							}
						}
					}

					return this.formCaptionButtonStyle;
				}
			}

			#endregion // FormCaptionButtonStyle

			#region GroupToolAreaHeight

			/// <summary>
			/// Tool rows are sized to fit either one large tool or three stacked small tools,
			/// whichever is taller. For example, large 66 and small 22 give 66, while small 24
			/// gives 72.
			/// </summary>
			internal int GroupToolAreaHeight
			{
				get
				{
					if ( this.groupToolAreaHeight < 0 )
					{
						this.groupToolAreaHeight = Math.Max( this.LargeGroupToolHeight, 3 * this.SmallGroupToolHeight );
					}

					return this.groupToolAreaHeight;
				}
			}
			#endregion // GroupToolAreaHeight

			#region LargeGroupToolHeight

			/// <summary>
			/// Large and small tool heights come from the same calculation, with true for large
			/// tools and false for small ones, and are cached separately.
			/// </summary>
			internal int LargeGroupToolHeight
			{
				get
				{
					if ( this.largeGroupToolHeight < 0 )
					{
						this.largeGroupToolHeight = CalculateGroupToolHeight( true );
					}

					return this.largeGroupToolHeight;
				}
			}

			#endregion // LargeGroupToolHeight

			#region MaxAvailableTabAreaSize

			/// <summary>
			/// Computes the space available to the tab area. The width is the ribbon container's
			/// extent minus the left and right tab item insets, and the height is the client height
			/// of the manager's dock container.
			/// </summary>
			internal Size MaxAvailableTabAreaSize
			{
				get
				{
					// Size.IsEmpty is true only when both width and height are zero. If there is
					// no container, or the computed size is 0x0, nothing effectively gets cached
					// and the calculation runs again on every read.
					if (this.maxAvailableTabAreaSize.IsEmpty)
					{
						Size size = Size.Empty;

						Control container = this.ribbon.RibbonContainer;
						if ( container != null )
						{
							size.Width = this.ribbon.RibbonContainerExtent;
							size.Width -= this.ribbon.TabItemElementHorizontalInsetLeft;
							size.Width -= this.ribbon.TabItemElementHorizontalInsetRight;

							UltraToolbarsManager mgr = this.ribbon.ToolbarsManager;

							if ( mgr != null )
							{
								Control parent = mgr.DockWithinContainer;

								if ( parent != null )
								{
									size.Height = parent.ClientSize.Height;
								}
							}
						}

						this.maxAvailableTabAreaSize = size;
					}

					// The minimum-extent clamp is applied to a copy, so the cached size keeps the
					// raw width. For example, extent 500 with insets 5 and 5 caches 490, and a
					// MinimumTabItemExtent of 520 returns 520.
					Size retSize = this.maxAvailableTabAreaSize;

					if ( retSize.Width < this.MinimumTabItemExtent )
						retSize.Width = this.MinimumTabItemExtent;

					return retSize;
				}
			}
			#endregion // MaxAvailableTabAreaSize

			#region MinAvailableTabAreaWidth

			/// <summary>
			/// Room for two pager buttons plus the minimum visible tab width. Because
			/// PagerButtonExtentResolved is at least 10, this is never less than 20 plus
			/// MinVisibleTabWidth.
			/// </summary>
			internal int MinAvailableTabAreaWidth
			{
				get
				{
					if ( this.minAvailableTabAreaWidth < 0 )
					{
						this.minAvailableTabAreaWidth = 2 * this.PagerButtonExtentResolved + MinVisibleTabWidth;
					}

					return minAvailableTabAreaWidth;
				}
			}
			#endregion // MinAvailableTabAreaWidth

			#region MinimumCaptionAreaWidth

			/// <summary>
			/// Sums the smallest caption width that still fits the items placed in the caption row.
			/// Orb mode reserves the application menu button; otherwise the system menu icon is
			/// reserved only when it is visible in the caption.
			/// </summary>
			internal int MinimumCaptionAreaWidth
			{
				get
				{
					if ( this.minimumCaptionAreaWidth < 0 )
					{
						int minimumCaptionWidth = 0;

						if ( this.ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.Orb )
						{
							minimumCaptionWidth += ApplicationMenuButtonSize.Width;
						}
						else
						{
							if ( this.ribbon.IsSystemMenuVisibleInCaption( false ) )
								minimumCaptionWidth += SystemMenuIconSize.Width;
						}

						// For Scenic and Office2010, a visible Quick Access Toolbar at the top
						// left reserves one minimum visible tab width in the caption.
						if ( this.ribbon.Style == RibbonStyle.Scenic || this.ribbon.Style == RibbonStyle.Office2010 )
						{
							if ( this.ribbon.QuickAccessToolbar.Location == QuickAccessToolbarLocation.TopLeft && this.ribbon.QuickAccessToolbar.VisibleResolved )
								minimumCaptionWidth += Ribbon.RibbonMetrics.MinVisibleTabWidth;
						}

						// The caption buttons and the fixed MinimumCaptionWidth are always added,
						// whatever the file menu style.
						minimumCaptionWidth += this.GetCaptionButtonsSize( false ).Width;
						minimumCaptionWidth += Ribbon.RibbonMetrics.MinimumCaptionWidth;

						this.minimumCaptionAreaWidth = minimumCaptionWidth;
					}

					return this.minimumCaptionAreaWidth;
				}
			}
			#endregion // MinimumCaptionAreaWidth

			#region MinimumTabItemExtent

			/// <summary>
			/// The narrowest width all visible tabs can occupy, computed as the tab count times the
			/// provider's minimum tab width, plus the gaps between tabs, plus the space before and
			/// after them. For example, 3 tabs at 40 with spacing 2, before 4 and after 6 give 120
			/// + 4 + 10 = 134.
			/// </summary>
			internal int MinimumTabItemExtent
			{
				get
				{
					if ( this.minimumTabItemExtent < 0 )
					{
						int tabCount = this.ribbon.TabProvider.VisibleTabsCount;
						int min = tabCount * this.ribbon.TabProvider.MinTabWidth;

						TabManager tabMgr = this.ribbon.TabManager;

						// Spacing is counted only between tabs (count - 1 gaps). With zero tabs
						// only the before and after space remains.
						if ( tabCount > 0 )
						{
							min += tabMgr.InterTabSpacingResolved * ( tabCount - 1 );
						}

						min += tabMgr.SpaceAfterTabsResolved + tabMgr.SpaceBeforeTabsResolved;


						this.minimumTabItemExtent = min;
					}

					return this.minimumTabItemExtent;
				}
			}
			#endregion // MinimumTabItemExtent

			#region MinTabWidth

			/// <summary>
			/// Computes a base width of 19 plus the left and right tab item borders, then adjusts
			/// it for touch mode. For example, borders of 1 and 1 give 21 before the touch
			/// adjustment.
			/// </summary>
			internal int MinTabWidth
			{
				get
				{
					if ( this.minTabWidth < 0 )
					{
						int min = 19;

						Infragistics.Win.UIElementBorderWidths bw = ( (Ribbon.RibbonTabManager)this.ribbon.TabManager ).TabItemBorderWidths;
						min += bw.Left + bw.Right;

						// adjust for touch mode
						this.minTabWidth = this.ribbon.ToolbarsManager.AdjustWidthForTouchMode( min, false );
					}

					return this.minTabWidth;
				}
			}

			#endregion MinTabWidth

			#region PagerButtonExtentResolved

			/// <summary>
			/// Enforces a floor of 10 on the pager button extent, so a zero or negative stored
			/// extent resolves to 10. The value is not cached.
			/// </summary>
			internal int PagerButtonExtentResolved
			{
				get
				{
					return Math.Max( this.pagerButtonExtent, 10 );
				}
			}
			#endregion // PagerButtonExtentResolved

			#region PagerButtonStyle

			/// <summary>
			/// Pager buttons share the dialog box launcher's style, including its Default result
			/// for unmapped toolbar styles.
			/// </summary>
			internal UIElementButtonStyle PagerButtonStyle
			{
				get
				{
					return this.DialogBoxLauncherStyle;
				}
			}
			#endregion // PagerButtonStyle

			#region ParsedRibbonCaption

			/// <summary>
			/// Parses the active caption as formatted text. If that parse reports an exception, the
			/// caption is parsed again as raw text, so markup that fails to parse is still
			/// displayed as literal text.
			/// </summary>
			internal Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue ParsedRibbonCaption
			{
				get
				{
					if ( this.parsedCaption == null )
					{
						Exception exception;
						string caption = this.ribbon.CaptionActiveResolved;
						parsedCaption = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse( caption, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.FormattedText, out exception );

						if ( exception != null )
						{
							// The exception from the raw parse is not inspected; whatever this
							// parse returns is what gets cached.
							parsedCaption = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse( caption, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.Raw, out exception );
						}                            
					}

					return this.parsedCaption;
				}
			}
			#endregion // ParsedRibbonCaption

			#region ParsedRibbonCaptionInactive

			/// <summary>
			/// Mirrors ParsedRibbonCaption for the inactive caption, with its own cache field and
			/// the same fallback from formatted text to raw text.
			/// </summary>
			internal Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue ParsedRibbonCaptionInactive
			{
				get
				{
					if ( this.parsedCaptionInactive == null )
					{
						Exception exception;
						string caption = this.ribbon.CaptionInactiveResolved;
						parsedCaptionInactive = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse( caption, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.FormattedText, out exception );

						if ( exception != null )
						{
							parsedCaptionInactive = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse( caption, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.Raw, out exception );
						}
					}

					return this.parsedCaptionInactive;
				}
			}
			#endregion // ParsedRibbonCaptionInactive

			#region QatBottomAreaBorderSides

			/// <summary>
			/// Not cached; chosen from the ribbon style on every read. Scenic draws top and bottom,
			/// Office2010 only the bottom, Office2013 no sides (0), and every other style all
			/// sides.
			/// </summary>
			internal System.Windows.Forms.Border3DSide QatBottomAreaBorderSides
			{
				get
				{
					switch ( this.ribbon.Style )
					{
						case RibbonStyle.Scenic:
							return System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Bottom;
						case RibbonStyle.Office2010:
							return System.Windows.Forms.Border3DSide.Bottom;
						case RibbonStyle.Office2013:
							return 0;
						default:
							return System.Windows.Forms.Border3DSide.All;
					}
				}
			}
			#endregion // QatBottomAreaBorderSides

			#region QatBottomAreaBorderStyle

			// The border style depends on the toolbars manager's StyleResolved.
			//
			internal UIElementBorderStyle QatBottomAreaBorderStyle
			{
				// Maps the toolbar style to the border style of the QAT area below the ribbon.
				// Every branch, including default, assigns a non-Default value, so the value is
				// computed once.
				get
				{
					if ( this.qatBottomAreaBorder == UIElementBorderStyle.Default )
					{
						switch ( this.ribbon.ToolbarsManager.StyleResolved )
						{
							case ToolbarStyle.Office2000:
								this.qatBottomAreaBorder = UIElementBorderStyle.ToolWindowHeader;
								break;
							case ToolbarStyle.Office2003:
								this.qatBottomAreaBorder = UIElementBorderStyle.ToolbarExpansion;
								break;
							case ToolbarStyle.Office2007:
								this.qatBottomAreaBorder = UIElementBorderStyle.ToolsOptionsPage;
								break;
							case ToolbarStyle.OfficeXP:
								this.qatBottomAreaBorder = UIElementBorderStyle.TabWindow;
								break;
							case ToolbarStyle.VisualStudio2005:
								this.qatBottomAreaBorder = UIElementBorderStyle.ToolbarExpansion;
								break;
							case ToolbarStyle.Office2010:
							case ToolbarStyle.ScenicRibbon:
							case ToolbarStyle.Office2013:
								this.qatBottomAreaBorder = UIElementBorderStyle.ToolWindowContent;
								break;
							default:
								this.qatBottomAreaBorder = UIElementBorderStyle.ToolbarExpansion;
								break;
						}
					}

					return this.qatBottomAreaBorder;
				}
			}
			#endregion // QatBottomAreaBorderStyle

			#region QatBottomAreaHeight

			/// <summary>
			/// QAT height plus the top and bottom widths of the bottom-area border (style and sides
			/// combined), plus the spacing that comes before that area. The sum is cached.
			/// </summary>
			internal int QatBottomAreaHeight
			{
				get
				{
					if ( this.qatBottomAreaHeight < 0 )
					{
						int height = this.QatHeight;

						Infragistics.Win.UIElementBorderWidths bw = this.ribbon.CalculateBorderWidths( this.QatBottomAreaBorderStyle, this.QatBottomAreaBorderSides );

						height = height + bw.Top + bw.Bottom;

						height += this.PreQatBottomAreaSpacing;

						this.qatBottomAreaHeight = height;
					}

					return this.qatBottomAreaHeight;
				}
			}
			#endregion // QatBottomAreaHeight

			#region QatBottomToolWidthAvailable

			/// <summary>
			/// Width left for tools in the QAT below the ribbon: the container extent minus the
			/// left and right widths of the bottom-area border.
			/// </summary>
			internal int QatBottomToolWidthAvailable
			{
				get
				{
					if ( this.qatBottomToolWidthAvailable < 0 )
					{
						int width = this.ribbon.RibbonContainerExtent;

						Infragistics.Win.UIElementBorderWidths bw = this.ribbon.CalculateBorderWidths( this.QatBottomAreaBorderStyle, this.QatBottomAreaBorderSides );

						width -= bw.Left + bw.Right;
						
						this.qatBottomToolWidthAvailable = width;
					}

					return this.qatBottomToolWidthAvailable;
				}
			}

			#endregion // QatBottomToolWidthAvailable

			#region QatCaptionAreaOverlapResolved

			// the amount that the QAT row overlaps the caption area 
			//
			internal int QatCaptionAreaOverlapResolved
			{
				// Only a Scenic ribbon without active themes overlaps the QAT into the caption, by
				// 2; every other case returns 0.
				get
				{
					if ( this.ribbon.Style == RibbonStyle.Scenic && false == this.ribbon.ToolbarsManager.ThemesActive )
						return 2;
					else
						return 0;
				}
			}

			#endregion // QatCaptionAreaOverlapResolved

			#region QatCustomizeButtonWidth

			// the width of the customization button, since this affects the tool width available
			//
			internal int QatCustomizeButtonWidth
			{
				// Caches the logical width of the QAT's quick customize tool, which is subtracted
				// from the width available to QAT tools above the ribbon.
				get
				{
					if ( this.qatCustomizeButtonWidth < 0 )
					{
						int size = this.ribbon.QuickAccessToolbar.QuickCustomizeTool.CalculateLogicalSizeOfToolInstance().Width;
						this.qatCustomizeButtonWidth = size;
					}

					return this.qatCustomizeButtonWidth;
				}
			}

			#endregion // QatCustomizeButtonWidth

			#region QatTopAreaToolWidthAvailable

			/// <summary>
			/// Computes the width left for QAT tools in the caption row. It starts from the
			/// container extent and subtracts the orb, system menu, Fluent margins, customize
			/// button and spacing. It then reserves the larger of the caption's minimum width and
			/// the contextual tab group's width, and finally caps the result so the QAT does not
			/// pass the tabs to the left of the contextual group.
			/// </summary>
			internal int QatTopAreaToolWidthAvailable
			{
				get
				{
					if ( this.qatTopAreaToolWidthAvailable < 0 )
					{
						int max = this.ribbon.RibbonContainerExtent;

						int width = max;

						FileMenuButtonStyle buttonStyle = this.ribbon.FileMenuButtonStyleResolved;

						if ( buttonStyle == FileMenuButtonStyle.Orb )
						{
							width -= ApplicationMenuButtonSize.Width;
						}

						if ( this.ribbon.IsSystemMenuVisibleInCaption( true ) )
							width -= SystemMenuIconSize.Width;

						int contextualTabWidth = 0;
						// int.MaxValue means "no limit". When no contextual tabs are found it
						// stays at this value and the final Math.Min has no effect.
						int maxExtent = int.MaxValue;

						Size captionButtonSize = this.GetCaptionButtonsSize( true );

						// When a contextual tab group is present, we have to account for its space as well.
						// If we don't, if the QAT contains enough controls to fill the space to the point
						// where it would overlap the contextual tab group, the tab group becomes jumbled and
						// its tabs paint over the QAT. Calculate the amount of space required for the tab
						// group and remove it from the total availble space.
						//
						if ( this.ShowContextualTabGroupCaptions )
						{
							TabManager tabMgr = this.ribbon.TabManager;
							IList tabs = this.ribbon.Tabs.VisibleTabs;
							int interTabSpacing = tabMgr.InterTabSpacingResolved;
							int tabCountInGroup = 0;
							// Walks visible tabs from the end backwards, summing the widths of
							// contextual-group tabs and the designer add tab, with spacing between
							// them. It stops at the first visible tab outside a group, so only the
							// trailing run of contextual tabs is counted.
							for ( int i = tabs.Count - 1; i >= 0; i-- )
							{
								ITabItem tab = (ITabItem)tabs[ i ];

								// There might be tabs not belonging to a contextual tab
								// group. Don't consider them when calculating the width
								// needed by the contextual tab group. 
								// 
								if ( ! tab.Visible )
									continue;
								else if ( tab != this.ribbon.DesignerAddTab && ( ! ( tab is RibbonTab ) || ( (RibbonTab)tab ).ContextualTabGroup == null ) )
									break;

								Size tabSize = tabMgr.GetTabItemSize( tab );
								contextualTabWidth += tabSize.Width;

								if ( tabCountInGroup > 0 )
									contextualTabWidth += interTabSpacing;

								tabCountInGroup++;
							}

							if ( tabCountInGroup > 0 )
							{
								int tabsBehindCntxTabGroup = 0;

								// The goal is to get the available width for the visible tabs on the tab item
								// area. Contextual tab group could be positioned anywhere. So we have to account
								// the case if it was in the middle and if the width of the tab item area is actually
								// constrained by the extent of the tabs behind the contextual tab group instead
								// of the whole tab item area.
								maxExtent = ribbon.TabManager.SpaceBeforeTabsResolved;

								if ( this.ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.Orb )
									maxExtent += Ribbon.RibbonMetrics.ApplicationMenuButtonSize.Width;

								// Sums the visible tabs from the left up to the first contextual
								// tab or the designer add tab. The loop bound is Count - 1, so the
								// list's last entry is never examined here.
								for ( int i = 0, count = tabs.Count - 1; i < count; i++ )
								{
									ITabItem tab = (ITabItem)tabs[ i ];

									// Stop at the first tab belonging to a contextual tab group.
									// 
									if ( !tab.Visible )
										continue;
									else if ( tab == this.ribbon.DesignerAddTab || ( tab is RibbonTab && ( (RibbonTab)tab ).ContextualTabGroup != null ) )
										break;

									Size tabSize = tabMgr.GetTabItemSize( tab );
									maxExtent += tabSize.Width;

									// Spacing is added after every counted tab, including the
									// first, whenever it is positive. When spacing is zero, the
									// addition adds nothing.
									if ( interTabSpacing > 0 || tabsBehindCntxTabGroup > 0 )
										maxExtent += interTabSpacing;

									tabsBehindCntxTabGroup++;
								}
							}

							// The caption buttons share the row with the contextual captions, so
							// their width is added to the contextual reservation.
							contextualTabWidth += captionButtonSize.Width;
						}

						// This is the reservation used when it exceeds the contextual width:
						// caption buttons plus the fixed minimum caption width.
						int captionWidth = captionButtonSize.Width + Ribbon.RibbonMetrics.MinimumCaptionWidth;
						if ( this.ribbon.Style == RibbonStyle.Fluent )
						{
							// The Fluent margins of 9 and 2, plus 5 more in orb mode, match the
							// offsets QatExtentOnTop adds back for Fluent.
							width -= 9;

							if ( buttonStyle == FileMenuButtonStyle.Orb )
								width -= 5;

							width -= 2;

						}

						// One extra pixel is reserved along with the customize button's width.
						width -= this.QatCustomizeButtonWidth + 1;

						width -= 2; // spacing between the control and the right end of the QAT.

						// fullWidth is everything subtracted so far. For example, extent 800 minus
						// an orb of 40, a customize button of 13 + 1 and 2 spacing leaves width
						// 744, so fullWidth is 56.
						int fullWidth = max - width;

						width -= Math.Max( captionWidth, contextualTabWidth );
						// Caps the width at maxExtent minus fullWidth. Continuing the example, if
						// the tabs left of the group end at 500, the width becomes at most 500 -
						// 56 = 444.
						width = Math.Min( width, maxExtent - fullWidth );
						this.qatTopAreaToolWidthAvailable = width;
					}

					return this.qatTopAreaToolWidthAvailable;
				}
			}
			#endregion // QatTopAreaToolWidthAvailable

			#region QatExtentOnTop

			/// <summary>
			/// Not cached. The horizontal space the QAT takes in the caption row: zero when it has
			/// no visible tools, otherwise its actual width plus 11 for Fluent and 12 more in orb
			/// mode.
			/// </summary>
			internal int QatExtentOnTop
			{
				get
				{
					int extent = 0;

					ToolsCollection tools = this.ribbon.QuickAccessToolbar.Tools;

					if ( tools.ContainsVisibleTools( false ) )
					{
						extent = this.QatWidthActual;

						if ( this.ribbon.Style == RibbonStyle.Fluent )
						{
							extent += 9;
							extent += 2;
						}

						if ( this.ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.Orb )
							extent += 12;
					}

					return extent;
				}
			}

			#endregion // QatExtentOnTop

			#region QatHeight

			/// <summary>
			/// The QAT height is measured once with CalcHeight(false) and cached.
			/// </summary>
			internal int QatHeight
			{
				get
				{
					if ( this.qatHeightForAllTools < 0 )
					{
						this.qatHeightForAllTools = this.ribbon.QuickAccessToolbar.CalcHeight( false );
					}

					return this.qatHeightForAllTools;
				}
			}
			#endregion // QatHeight

			#region QatWidthActual

			/// <summary>
			/// Before reading the QAT's width, AdjustQatWidthIfNecessary is called so the cached
			/// value reflects any adjustment. The manager's current tool layout version is stored
			/// alongside the cached width when a manager exists.
			/// </summary>
			internal int QatWidthActual
			{
				get
				{
					if ( this.qatWidthActual < 0 )
					{
						this.AdjustQatWidthIfNecessary();

						this.qatWidthActual = this.ribbon.QuickAccessToolbar.Width;

						UltraToolbarsManager tm = this.ribbon.ToolbarsManager;
						
						if ( null != tm  )
							this.toolsLayoutVersion = tm.ToolLayoutVersion;
					}

					return this.qatWidthActual;
				}
			}

			#endregion // QatWidthActual

			#region ScenicApplicationMenuButtonWidth

			/// <summary>
			/// Computes the width of the Scenic application menu button. Without a tab area element
			/// belonging to this ribbon, it measures the string "WWWW" with a temporary tab metrics
			/// font, which the using block disposes. Otherwise it asks the tab area to calculate
			/// the width and returns the field as it stands after that call.
			/// </summary>
			internal int ScenicApplicationMenuButtonWidth
			{
				get
				{
					if ( this.cachedScenicApplicationMenuButtonWidth < 0 )
					{
						RibbonTabAreaUIElement tabArea = ribbon.GetRibbonElement(typeof(RibbonTabAreaUIElement)) as RibbonTabAreaUIElement;

						if ( tabArea == null || tabArea.Ribbon != this.ribbon)
						{
							using ( Font tempFont = this.ribbon.CreateTabMetricsFont() ) 
							{
								Infragistics.Win.AppearanceData ad = new Infragistics.Win.AppearanceData();
								this.cachedScenicApplicationMenuButtonWidth = this.ribbon.ToolbarsManager.MeasureString( ref ad, tempFont, "WWWW" ).Width;
							}

						}
						else if ( this.cachedScenicApplicationMenuButtonWidth < 0 )
							tabArea.CalculateWidthOfTabShappedFileMenuButton();
						
                        // Clears the cached tab area size whenever this width is computed, so the
                        // next read of MaxAvailableTabAreaSize recomputes it.
                        maxAvailableTabAreaSize = Size.Empty;
					}

					return this.cachedScenicApplicationMenuButtonWidth;
				}
				// Setting the width also clears the cached tab area size, for the same reason as
				// the getter.
				set
				{
					this.cachedScenicApplicationMenuButtonWidth = value;
					maxAvailableTabAreaSize = Size.Empty;
				}
			}
			#endregion // ScenicApplicationMenuButtonWidth

			#region ShowContextualTabGroupCaptions

			/// <summary>
			/// With no visible contextual tab groups this returns false without caching, so groups
			/// that become visible later are seen on the next read. Otherwise the result is cached
			/// as a DefaultableBoolean.
			/// </summary>
			internal bool ShowContextualTabGroupCaptions
			{
				get
				{
					if ( ribbon.ContextualTabGroups.VisibleTabGroupsCount == 0)
						return false;

					if ( this.showContextualTabGroupCaptions == DefaultableBoolean.Default )
					{
						// Captions are shown only when the minimum tab extent fits the available
						// tab area width and the ribbon area is not hidden.
						if ( this.MinimumTabItemExtent <= this.MaxAvailableTabAreaSize.Width
							&& false == this.HideRibbonArea )
						{
							this.showContextualTabGroupCaptions = DefaultableBoolean.True;
						}
						else
						{
							this.showContextualTabGroupCaptions = DefaultableBoolean.False;
						}
					}

					return this.showContextualTabGroupCaptions == DefaultableBoolean.True;
				}
			}
			#endregion // ShowContextualTabGroupCaptions

			#region HideRibbonArea

			/// <summary>
			/// Asks ShouldHideRibbonArea about the containing form's current size and caches the
			/// answer, so later form resizes are not reflected while the field holds True or False.
			/// </summary>
			internal bool HideRibbonArea
			{
				get
				{
					if ( this.hideRibbonArea == DefaultableBoolean.Default )
					{
						if ( this.ShouldHideRibbonArea( this.ribbon.ContainingFormSize ) )
						{
							this.hideRibbonArea = DefaultableBoolean.True;
						}
						else
						{
							this.hideRibbonArea = DefaultableBoolean.False;
						}
					}

					return this.hideRibbonArea == DefaultableBoolean.True;
				}
			}
			#endregion // HideRibbonArea

			#region SmallGroupToolHeight

			/// <summary>
			/// The small tool height is the same calculation as LargeGroupToolHeight with false,
			/// cached in its own field.
			/// </summary>
			internal int SmallGroupToolHeight
			{
				get
				{
					if ( this.smallGroupToolHeight < 0 )
					{
						this.smallGroupToolHeight = CalculateGroupToolHeight( false );
					}

					return this.smallGroupToolHeight;
				}
			}
			#endregion // SmallGroupToolHeight

			#region SystemMenuIconSize

			/// <summary>
			/// Static and not cached: the system small icon size padded by 4 in each dimension, so
			/// 16x16 becomes 20x20.
			/// </summary>
			internal static Size SystemMenuIconSize
			{
				get
				{
					Size s = SystemInformation.SmallIconSize;

					s.Width += 4;
					s.Height += 4;

					return s;
				}
			}
			#endregion // SystemMenuIconSize

			#region TabAreaHeight

			/// <summary>
			/// Not cached. The tab item area height, plus the tab page height less its vertical
			/// overlap plus 1 when the tab page is shown in the tab area. For example, 25 + 93 - 1
			/// + 1 = 118.
			/// </summary>
			internal int TabAreaHeight
			{
				get
				{
					
					int height = this.TabItemAreaElementHeight;

					if ( ribbon.IsTabPageVisibleInTabArea )
					{
						height += this.TabPageHeight;
						height = height - this.TabPageVerticalOverlap;
						height = height + 1 ;
					}

					return height;
				}
			}
			#endregion // TabAreaHeight

			#region TabAreaInsetHorizontal
			/// <summary>
			/// Office2010 and Office2013 use no horizontal tab area inset; Fluent, Scenic and all
			/// other styles use 1.
			/// </summary>
			internal int TabAreaInsetHorizontal
			{
				get
				{
					switch ( this.ribbon.Style )
					{
						case RibbonStyle.Fluent:
						case RibbonStyle.Scenic:
						default:
							return 1;
						case RibbonStyle.Office2010:
						case RibbonStyle.Office2013:
							return 0;
					} 
				}
			}

			#endregion // TabAreaInsetHorizontal

			#region TabItemAreaHorizontalInsetExpanded 

            /// <summary>
            /// Only ToolbarExpansion and TabWindow3D tab page borders contribute, and they
            /// contribute the border's left plus top widths. The style inset is then added, and the
            /// total is cached.
            /// </summary>
            internal int TabItemAreaHorizontalInsetExpanded
			{
				get
				{
					if ( this.tabItemAreaHorizontalInsetExpanded < 0 )
					{
						Infragistics.Win.UIElementBorderStyle tabPageBorderStyle = this.TabPageBorderStyle;

						if ( tabPageBorderStyle == Infragistics.Win.UIElementBorderStyle.ToolbarExpansion || tabPageBorderStyle == Infragistics.Win.UIElementBorderStyle.TabWindow3D )
						{
							Infragistics.Win.UIElementBorderWidths bw = this.ribbon.CalculateBorderWidths( this.TabPageBorderStyle );
							this.tabItemAreaHorizontalInsetExpanded = bw.Left + bw.Top;
						}
						else
							this.tabItemAreaHorizontalInsetExpanded = 0;

						this.tabItemAreaHorizontalInsetExpanded += this.TabAreaInsetHorizontal;
					}

					return this.tabItemAreaHorizontalInsetExpanded;
				}
			}
			#endregion // TabItemAreaHorizontalInsetExpanded 

			#region TabItemAreaElementHeight

			/// <summary>
			/// Not cached. The tab item area height: 0 when the area is hidden, otherwise the tab
			/// strip height, raised to fit the tab item toolbar, the orb or the tab-shaped file
			/// menu button.
			/// </summary>
			internal int TabItemAreaElementHeight
			{
				get
				{
					if ( this.ribbon.TabItemAreaDisplayStyleResolved == TabItemAreaDisplayStyle.Hidden )
						return 0;

					int height = this.ribbon.TabManager.TabAreaSize.Height;

					if ( this.ribbon.IsTabItemToolbarVisible )
					{
						height = Math.Max( height, this.TabItemToolbarHeight );
					}

					int paddingTop = this.CaptionAreaPaddingTopResolved;

					FileMenuButtonStyle fileMenuStyle = this.ribbon.FileMenuButtonStyleResolved;

					if ( fileMenuStyle == FileMenuButtonStyle.Orb )
					{
						// In orb mode, caption plus tab area must be at least the orb height plus
						// top padding plus 4. For example, orb 46, padding 4 and caption 30 need
						// 54; a height of 20 gives 50, so the height becomes 46 - (30 - 8) = 24.
						if ( height + this.CaptionAreaHeight < ApplicationMenuButtonSize.Height + paddingTop + 4 )
							height = ApplicationMenuButtonSize.Height - ( this.CaptionAreaHeight - ( paddingTop + 4 ) );
					}

					// A tab-shaped file menu button needs at least 23 pixels of tab area height.
					if ( fileMenuStyle == FileMenuButtonStyle.TabShaped )
						height = Math.Max( height, 23 );

					return height;
				}
			}
			#endregion // TabItemAreaElementHeight

			#region TabItemToolbarWidth
			/// <summary>
			/// Read live from the tab item toolbar on every call, with no cache.
			/// </summary>
			internal int TabItemToolbarWidth
			{

				get
				{
					return this.ribbon.TabItemToolbar.Width;
				}
			}
			#endregion // TabItemToolbarWidth

			#region TabItemToolbarHeight

			/// <remarks>
			/// Do not cache this value because it does change - e.g. after re-arranging tabs
			/// </remarks>
			internal int TabItemToolbarHeight
			{

				get
				{
					return this.ribbon.TabItemToolbar.Height;
				}
			}
			#endregion // TabItemToolbarHeight

			#region TabPageBorderStyle

			/// <summary>
			/// Derives the tab page border from the resolved TabStyle and caches it. Where the tab
			/// manager's own border style is used and that style is Default, the field stays
			/// Default and the choice is made again on the next read.
			/// </summary>
			internal Infragistics.Win.UIElementBorderStyle TabPageBorderStyle
			{
				get
				{
					if ( this.tabPageBorderStyle == Infragistics.Win.UIElementBorderStyle.Default )
					{
						switch ( this.TabStyle )
						{
							case UltraWinTabs.TabStyle.Office2010:
								this.tabPageBorderStyle = Infragistics.Win.UIElementBorderStyle.ToolWindowContent;
								break;
							// A Scenic toolbar style or high contrast gets the flat
							// ToolWindowContent border; otherwise the Office2007 ribbon tab style
							// uses TabWindow3D.
							case UltraWinTabs.TabStyle.Office2007Ribbon:
								if ( this.ribbon.ToolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon )
									this.tabPageBorderStyle = Infragistics.Win.UIElementBorderStyle.ToolWindowContent;
								else
								{
									if ( Infragistics.Win.Utilities.IsHighContrast )
										this.tabPageBorderStyle = Infragistics.Win.UIElementBorderStyle.ToolWindowContent;
									else
										this.tabPageBorderStyle = Infragistics.Win.UIElementBorderStyle.TabWindow3D;
								}
								break;
							case UltraWinTabs.TabStyle.Office2003:
								if ( this.ribbon.ToolbarsManager.StyleResolved == ToolbarStyle.Office2003 )
									this.tabPageBorderStyle = Infragistics.Win.UIElementBorderStyle.ToolbarExpansion;
								else
									this.tabPageBorderStyle = this.ribbon.TabManager.TabPageBorderStyle;
								break;
							case UltraWinTabs.TabStyle.VisualStudio2005:
								this.tabPageBorderStyle = Infragistics.Win.UIElementBorderStyle.ToolbarExpansion;
								break;
							default:
								this.tabPageBorderStyle = this.ribbon.TabManager.TabPageBorderStyle;
								break;
						}
					}

					return this.tabPageBorderStyle;
				}
			}
			#endregion // TabPageBorderStyle

			#region TabPageHeight

			/// <summary>
			/// Stacks the tool rows, the group caption, the top and bottom group borders, 2 extra
			/// pixels, and the top and bottom tab page borders, then caches the total.
			/// </summary>
			internal int TabPageHeight
			{
				get
				{
					if ( this.tabPageHeight < 0 )
					{
						int height = this.GroupToolAreaHeight;
						
						height += this.DefaultGroupCaptionHeight;

						Infragistics.Win.UIElementBorderWidths ribbonGroupsBorders = this.ribbon.GetGroupBorderWidths();

						height += ribbonGroupsBorders.Top + ribbonGroupsBorders.Bottom;

						height += 2;

						Infragistics.Win.UIElementBorderWidths tabpageBorders = this.ribbon.CalculateBorderWidths( this.TabPageBorderStyle );
						height += tabpageBorders.Top + tabpageBorders.Bottom;

						this.tabPageHeight = height;
					}

					return this.tabPageHeight;
				}
			}
			#endregion // TabPageHeight

			#region TabPageVerticalOverlap

			/// <summary>
			/// How far the tab page is pulled up under the tabs. Known border styles get fixed
			/// overlaps of 1 or 2, and other styles overlap by their top border width.
			/// </summary>
			internal int TabPageVerticalOverlap
			{
				get
				{
					if ( this.tabPageVerticalOverlap < 0 )
					{
						// When the tab item area is hidden this returns 0 without caching, so the
						// overlap is computed later if the area becomes visible.
						if ( this.ribbon.TabItemAreaDisplayStyleResolved == TabItemAreaDisplayStyle.Hidden )
							return 0;

						switch ( this.TabPageBorderStyle )
						{
							case UIElementBorderStyle.ToolWindowContent:
							case UIElementBorderStyle.ToolWindowHeader:
							case UIElementBorderStyle.ToolbarExpansion:
							case UIElementBorderStyle.TabWindow3D:
								this.tabPageVerticalOverlap = 1;
								break;
							case UIElementBorderStyle.SolidRaised3DHighlight:
								this.tabPageVerticalOverlap = 2;
								break;
							default:
								this.tabPageVerticalOverlap = this.ribbon.CalculateBorderWidths( this.TabPageBorderStyle, System.Windows.Forms.Border3DSide.Top ).Top;
								break;
						}
					}

					return this.tabPageVerticalOverlap;
				}
			}
			#endregion // TabPageVerticalOverlap

			#region TabStyle

			/// <summary>
			/// Maps the toolbar style to the tab style used for the ribbon's tabs and caches it.
			/// Unmapped styles fall back to Office2007Ribbon, so the cached value never stays
			/// Default.
			/// </summary>
			internal Infragistics.Win.UltraWinTabs.TabStyle TabStyle
			{
				get
				{
					if ( this.tabStyle == UltraWinTabs.TabStyle.Default )
					{
						switch ( this.ribbon.ToolbarsManager.StyleResolved )
						{
							case ToolbarStyle.Office2000:
								this.tabStyle = UltraWinTabs.TabStyle.VisioPanorama;
								break;
							case ToolbarStyle.Office2003:
								this.tabStyle = UltraWinTabs.TabStyle.Office2003;
								break;
							case ToolbarStyle.OfficeXP:
								this.tabStyle = UltraWinTabs.TabStyle.Flat;
								break;
							case ToolbarStyle.VisualStudio2005:
								this.tabStyle = UltraWinTabs.TabStyle.VisualStudio2005;
								break;
							case ToolbarStyle.Office2007:
							case ToolbarStyle.WindowsVista:
							case ToolbarStyle.ScenicRibbon:
								this.tabStyle = UltraWinTabs.TabStyle.Office2007Ribbon;
								break;
							case ToolbarStyle.Office2010:
								this.tabStyle = UltraWinTabs.TabStyle.Office2010;
								break;
							case ToolbarStyle.Office2013:
								this.tabStyle = UltraWinTabs.TabStyle.Office2013;
								break;
							default:
								this.tabStyle = UltraWinTabs.TabStyle.Office2007Ribbon;
								break;
						}
					}

					return this.tabStyle;
				}
			}
			#endregion // TabStyle

			#endregion Properties

			#region GetGroupSeparatorWidthOffice2010

			/// <summary>
			/// Returns fixed Office2010 group separator metrics: a width of 4, padding 2 through
			/// the out parameter, and a ToolWindowContent border style.
			/// </summary>
			internal static int GetGroupSeparatorWidthOffice2010( out int padding, out UIElementBorderStyle borderStyle )
			{
				borderStyle = UIElementBorderStyle.ToolWindowContent;
				padding = 2;
				return 4;
			} 

			#endregion // GetGroupSeparatorWidthOffice2010
		}
		#endregion // RibbonMetrics Class
    }
	#endregion // Ribbon
}
