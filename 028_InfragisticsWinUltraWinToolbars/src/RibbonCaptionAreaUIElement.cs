/*
 * Lays out and paints the ribbon's caption strip. A single layout pass in PositionChildElements
 * fills it from the outside in: the system menu icon on the left, the caption buttons on the
 * right, then the application orb, the quick access toolbar with its separators and customize
 * button, the contextual tab group bars above their tabs, and finally the caption text in
 * whichever leftover area suits it. The pass detaches the previous children first, and the helper
 * methods reuse matching elements from that old list instead of building new ones. The QAT,
 * customize, caption and auto-hide elements are created lazily and reused across passes. The
 * drawing overrides add a two-line bottom border, themed caption painting and glass support, each
 * keyed on the ribbon's style.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinStatusBar;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;
using SystemButtonId = Infragistics.Win.UltraWinForm.SystemButtonId;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The <see cref="RibbonCaptionAreaUIElement"/> is a base <see cref="UIElement"/> class for the <see cref="Ribbon"/> element that surrounds the caption text.
	/// </summary>
	public class RibbonCaptionAreaUIElement : UIElement, IElementSupportsGlass
	{
		#region Member Variables

		/// <summary>
		/// Child elements cached across layout passes; each is created lazily by the matching
		/// private property below and re-added to ChildElements whenever layout places it.
		/// </summary>
		private RibbonCaptionUIElement		captionElement;
		private QatTopAreaUIElement			qatAreaElement;
		private QatQuickCustomizeToolUIElement customizeElement;
		private RibbonAutoHideBarUIElement	autoHideElement;

		/// <summary>
		/// Pixel offsets for the contextual group bars in Scenic-like styles; LEFT_ADJUSTMENT also
		/// nudges the system menu icon and the tab-side caption area, and WIDTH_ADJUSTMENT doubles
		/// as left caption padding on Windows 10 glass.
		/// </summary>
		internal const int SCENIC_CONTEXTUALTABGROUP_LEFT_ADJUSTMENT = 2;
		internal const int SCENIC_CONTEXTUALTABGROUP_WIDTH_ADJUSTMENT = 5;
		internal const int SCENIC_CONTEXTUALTABGROUP_BAR_HEIGHT = 4;
		internal const int OFFICE2013_CONTEXTUALTABGROUP_BAR_HEIGHT = 6;

        #endregion // Member Variables

        #region Public Properties

        public override bool IsUiaDelegatingElement
        {
            get
            {
                return true;
            }
        }
        #endregion // Public Properties

        #region Internal Members

        //Rectangle used internally to position the CaptionUIElement.
        internal Rectangle captionAreaRectIncludingContextualTabGroups = Rectangle.Empty;

		#endregion Internal Members

		#region Constructor

		internal RibbonCaptionAreaUIElement(RibbonAreaUIElement parent) : base(parent)
		{
		}

		#endregion Constructor

		#region Properties

		#region Private Properties

		private RibbonAutoHideBarUIElement AutoHideElement
		{
			get
			{
				if (this.autoHideElement == null)
				{
					this.autoHideElement = new RibbonAutoHideBarUIElement(this);
				}
			
				return this.autoHideElement;
			}
		}

        // Actually create the caption element on demand
        private RibbonCaptionUIElement CaptionElement
		{
			get
			{
				if (this.captionElement == null)
					this.captionElement = new RibbonCaptionUIElement( this );

				return this.captionElement;
			}
		}

        // Actually create the customize element on demand
        private QatQuickCustomizeToolUIElement CustomizeElement
        {
            get
            {   
                // Rebuilt when the quick access toolbar's quick customize tool differs from the
                // one the cached element wraps, so the element never keeps an outdated tool.
                if (this.customizeElement == null ||
                    customizeElement.Tool != Ribbon.QuickAccessToolbar.QuickCustomizeTool )
					this.customizeElement = new QatQuickCustomizeToolUIElement( this, Ribbon.QuickAccessToolbar.QuickCustomizeTool );

                return this.customizeElement;
            }
        }

        // Actually create the qat area element on demand
        private QatTopAreaUIElement QatAreaElement
		{
			get
			{
				if (this.qatAreaElement == null)
					this.qatAreaElement = new QatTopAreaUIElement( this );

				return this.qatAreaElement;
			}
		}

        private Ribbon Ribbon
		{
			// Resolved from the element's context on every access and may be null; the layout,
			// appearance, UIRole and glow members check for that before using it.
			get { return this.GetContext(typeof(Ribbon)) as Ribbon; }
		}
		#endregion Private Properties	
	
		#endregion Properties

		#region Methods

		#region Protected Methods

		/// <summary>
		/// Stops descendant searches for ribbon group and task pane toolbar elements, since this
		/// area holds neither. When a toolbar appears among the contexts, the first one found
		/// decides: the search goes on only for the quick access toolbar or the ribbon tab item
		/// toolbar.
		/// </summary>
		protected override bool ContinueDescendantSearch(Type type, object[] contexts)
		{
			if (typeof(RibbonGroupUIElement) == type ||
				typeof(TaskPaneToolbarUIElement) == type)
				return false;

			if (contexts != null)
			{
				for (int c = 0; c < contexts.Length; c++)
				{
					if (contexts[c] is UltraToolbarBase)
					{
						UltraToolbarBase toolbar = (UltraToolbarBase)contexts[c];

						return toolbar is QuickAccessToolbar ||
							toolbar is RibbonTabItemToolbar;
					}
				}
			}
			return true;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override int GetNonClientHitTestCode(System.Drawing.Point point)
		{
			// Every point in the area reports itself as caption, so Windows treats the whole strip
			// as the window's title bar for non-client hit testing.
			return (int)NonClientArea.Caption;
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            // Ribbon caption-area settings are resolved before the base defaults, so the ribbon's
            // values are applied first and the base only supplies what is still requested.
            Ribbon ribbon = this.Ribbon;

			if ( ribbon != null )
				ribbon.ResolveCaptionAreaAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion Protected Methods

		#region Public Methods

		/// <summary>
		/// <see cref="UIElement.DrawBorders"/>
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			Ribbon ribbon = this.Ribbon;

			// The two-line bottom border is drawn on and off glass, outside high contrast and
			// outside Office2010 and Office2013 styles.
			if (Infragistics.Win.Utilities.IsHighContrast == false &&
				ribbon.ToolbarsManager.Style != ToolbarStyle.Office2010 &&
				ribbon.ToolbarsManager.Style != ToolbarStyle.Office2013 )
			{
                // The appearance's BorderColor2 and BorderColor feed the upper and lower lines;
                // any that are empty fall back to the style's palette below.
                Color topColor = drawParams.AppearanceData.BorderColor2;
				Color bottomColor = drawParams.AppearanceData.BorderColor;
                Color inactiveCaptionColor = SystemColors.InactiveCaption;

				switch (this.Ribbon.ToolbarsManager.StyleResolved)
				{
					case ToolbarStyle.Office2007:
						if (topColor == Color.Empty)
							topColor = Office2007ColorTable.Colors.RibbonCaptionAreaBottomInnerBorder;

						if (bottomColor == Color.Empty)
							bottomColor = Office2007ColorTable.Colors.RibbonCaptionAreaBottomOuterBorder;

						// Only Office2007 replaces the inactive tint colour; the other styles
						// blend toward SystemColors.InactiveCaption.
						inactiveCaptionColor = Office2007ColorTable.Colors.RibbonCaptionAreaInactive;
						break;
					case ToolbarStyle.Office2003:
						if (topColor == Color.Empty)
							topColor = Office2003Colors.ToolbarGradientDark;

						if (bottomColor == Color.Empty)
							bottomColor = Office2003Colors.ToolbarGradientLight;
						break;
					default:
						if (topColor == Color.Empty)
							topColor = SystemColors.Control;

						if (bottomColor == Color.Empty)
							bottomColor = SystemColors.ControlLightLight;
						break;
				
				}

                // The inactive blend applies off the glass area, whenever the caption is drawn
                // as inactive.
                if(ribbon.DrawCaptionAsActive == false &&
                   !ribbon.IsOnGlassArea)
				{
					// Mixes 60% of the border colour with 40% of the inactive colour, with weights
					// 0.6 and 0.4; for example, a (200,200,200) border with a (100,100,100)
					// inactive colour becomes (160,160,160).
					topColor = DrawUtility.CombineRgbColors(topColor, new decimal(0.6), inactiveCaptionColor, new decimal(0.4));
					bottomColor = DrawUtility.CombineRgbColors(bottomColor, new decimal(0.6), inactiveCaptionColor, new decimal(0.4));
				}

				Pen topPen = drawParams.GetPen(DrawCache.PenType.Control, topColor);
				Pen bottomPen = drawParams.GetPen(DrawCache.PenType.ControlLightLight, bottomColor);

				Rectangle rect = drawParams.Element.Rect;

				// Rect.Bottom is exclusive, so Bottom - 1 is the last pixel row and Bottom - 2 the
				// row above it. For Y 0 and Height 30, the top colour lands on row 28 and the
				// bottom colour on row 29.
				Point p1 = new Point(rect.Left, rect.Bottom - 2);
				Point p2 = new Point(rect.Right, rect.Bottom - 2);

				Point p3 = new Point(rect.Left, rect.Bottom - 1);
				Point p4 = new Point(rect.Right, rect.Bottom - 1);

				drawParams.Graphics.DrawLine(topPen, p1, p2);
				drawParams.Graphics.DrawLine(bottomPen, p3, p4);
			}

			base.DrawBorders(ref drawParams);
		}

        #region PositionChildElements

        protected override void PositionChildElements()
		{
			// Layout works inside RectInsideBorders, which has already removed the caption area's
			// top and bottom padding.
			Rectangle mainRect = this.RectInsideBorders;

			// The previous children are held in oldSiblings so caption buttons, contextual group
			// bars and the system menu element can be taken from it again; clearing the collection
			// makes this pass start with no children.
			ArrayList oldSiblings = childElementsCollection;

			childElementsCollection = null;

			// Bails out only when both extents are non-positive, leaving the area with no
			// children.
			if ( mainRect.Height <= 0 && mainRect.Width <= 0 )
				return;

			Ribbon ribbon = this.Ribbon;

			if (ribbon == null)
				return;

			UltraToolbarsDockArea dockArea = this.Control as UltraToolbarsDockArea;
			// True when the ribbon is in auto-hide mode and this element sits in a dock area that
			// is not itself the auto-hide ribbon; the caption then shows the auto-hide bar instead
			// of the QAT and caption text.
			bool autoHideRibbon = ribbon.DisplayModeResolved == RibbonDisplayMode.AutoHide && 
								  dockArea != null && 
								  !dockArea.IsAutoHideRibbon;

			bool isBackStageOpen = ribbon.IsOffice2013StyleBackStageOpen;

			Rectangle systemMenuIconRect = Rectangle.Empty;

			int topPadding = ribbon.Metrics.CaptionAreaPaddingTopResolved;

			// The system menu icon gets a slot at the left edge unless the auto-hide bar or an
			// Office2013-style backstage takes over the strip.
			if (ribbon.IsSystemMenuVisibleInCaption(true) && 
				!autoHideRibbon &&
				!isBackStageOpen)
			{
				systemMenuIconRect = mainRect;

				systemMenuIconRect.Width = Ribbon.RibbonMetrics.SystemMenuIconSize.Width;

				int caption_padding_left = 0;

				// With a tall top padding the icon moves to line up with the caption. On Windows
				// 10 glass in a normal window it shifts right by 5 and up by 3, and those 5 pixels
				// are also consumed from the main rect; for a 16-wide icon, mainRect.X advances by
				// 21. Elsewhere the icon shifts left by 2, and up by 3 only in a normal window.
				if (topPadding > 4)
				{
                    UltraToolbarsManager manager = ribbon.ToolbarsManager;

                    if (manager.IsGlassSupportedResolved && Infragistics.Win.Utilities.IsWin10OrLater)
                    {
                        if (manager.FormWindowState == FormWindowState.Normal)
                        {
                            // first align with x of the caption
                            caption_padding_left = SCENIC_CONTEXTUALTABGROUP_WIDTH_ADJUSTMENT;

                            systemMenuIconRect.X += caption_padding_left;

                            systemMenuIconRect.Y -= 3;
                        }
                    }
                    else
                    {
                        systemMenuIconRect.X -= SCENIC_CONTEXTUALTABGROUP_LEFT_ADJUSTMENT;

                        if (ribbon.ToolbarsManager.FormWindowState == FormWindowState.Normal)
                        {
                            systemMenuIconRect.Y -= 3;
                        }
                    }
				}

				mainRect.X += systemMenuIconRect.Width + caption_padding_left;
				mainRect.Width -= systemMenuIconRect.Width + caption_padding_left;
			}

			// Position the buttons.
			FormCaptionButtons captionButtons = ribbon.GetCaptionAreaButtons(true, autoHideRibbon);

			Rectangle buttonArea = Rectangle.Empty;

			// A button area is reserved even with no caption buttons when the form has a glass
			// area. It starts at the right edge, is vertically centred in mainRect and is carved
			// off its width; PositionCaptionButton later fills it from right to left.
			if ( captionButtons != FormCaptionButtons.None || this.Ribbon.ToolbarsManager.HasGlassArea)
			{
				// caption area is always resolved for special styles
				Size buttonsSize = ribbon.Metrics.GetCaptionButtonsSize(true, autoHideRibbon);

				int captionButtonsAreaWidth		= buttonsSize.Width;
				int captionButtonsAreaHeight	= buttonsSize.Height;
				buttonArea = new Rectangle(
					mainRect.Right - captionButtonsAreaWidth, 
					mainRect.Y, 
					captionButtonsAreaWidth, 
					captionButtonsAreaHeight);

				// Valign the buttons
				Infragistics.Win.DrawUtility.AdjustVAlign(Infragistics.Win.VAlign.Middle, ref buttonArea, mainRect);

				// Update our main rect
				mainRect.Width -= captionButtonsAreaWidth;
			}
	
			// The auto-hide bar takes all the width that remains. It borrows the button area's Y
			// and the display options button's height, and it is added only when that width is
			// positive. With no button area, buttonArea is empty and its Y is 0.
			if (autoHideRibbon && !isBackStageOpen)
			{
				Size displayOptionsSize = ribbon.Metrics.GetCaptionButtonSize(SystemButtonId.RibbonDisplayOptions);

				Rectangle autoHideRect = new Rectangle(
					mainRect.X, 
					buttonArea.Y,
					mainRect.Width,
					displayOptionsSize.Height);

				if (autoHideRect.Width > 0)
				{
					this.AutoHideElement.Rect = autoHideRect;
					this.ChildElements.Add(this.AutoHideElement);
				}
			}
			else
			{
				// Both candidate caption rects start as the remaining space; with the backstage
				// open they stay that way, because the orb, QAT and contextual group steps are
				// skipped.
				Rectangle captionRect = mainRect;
				Rectangle tabAreaRect = Rectangle.Empty;

				// Position the PowerButton if need be
				if (!isBackStageOpen)
				{
					if (ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.Orb)
					{
						// The orb's width is reserved at the left so the QAT and caption start
						// after it.
						Size applicationMenuSize = Ribbon.RibbonMetrics.ApplicationMenuButtonSize;

						mainRect.X += applicationMenuSize.Width;
						mainRect.Width -= applicationMenuSize.Width;
					}
				
					// Position the Qat if it is above the Ribbon
					if (ribbon.IsQatAboveRibbon)
					{
						// The QAT starts at the current left edge with its on-top extent as width.
						// It is raised and grown by the caption overlap so it can reach up into
						// the padding.
						int qatExtentOnTop = ribbon.Metrics.QatExtentOnTop;
						bool qatExtentOnTopIsPositive = qatExtentOnTop > 0;
						Rectangle qatRect = mainRect;

						qatRect.Width = qatExtentOnTop;

						// QatCaptionAreaOverlapResolved handles the adjustment for the form window style
						qatRect.Y -= ribbon.Metrics.QatCaptionAreaOverlapResolved;
						qatRect.Height += ribbon.Metrics.QatCaptionAreaOverlapResolved;

						if (ribbon.Style == RibbonStyle.Scenic || ribbon.Style == RibbonStyle.Office2010)
						{
                            if (ribbon.IsOnGlassArea && ribbon.ToolbarsManager.FormWindowState == FormWindowState.Normal)
							{
                                qatRect.Y -= 3;
                            }

							// Scenic and Office2010 put a separator before the QAT: 10 pixels
							// wide, or 4 for the Office2010 bitmap. The space is reserved even in
							// high contrast, where no image element is added.
							int qatSeparatorWidth = 10;
							if (!Infragistics.Win.Utilities.IsHighContrast)
							{
								ImageUIElement qatSeparator = new ImageUIElement(this, ribbon.ToolbarsManager.QatTopSeparatorBitmap);

								if (ribbon.Style == RibbonStyle.Office2010)
									qatSeparator = new ImageUIElement(this, ribbon.ToolbarsManager.Office2010QATTopSeparatorBitmap);
									
								qatSeparator.CenterImage = true;
								if (ribbon.Style == RibbonStyle.Office2010)
								{
									qatSeparatorWidth = 4;
								}
								qatSeparator.Rect = new Rectangle(qatRect.X, qatRect.Y, qatSeparatorWidth, qatRect.Height);

								this.ChildElements.Add(qatSeparator);
							}
							
							qatRect.X += qatSeparatorWidth;

							mainRect.X += qatSeparatorWidth;
							mainRect.Width -= qatSeparatorWidth;
						}

						// With the orb, both the QAT's X and its reserved extent pull back by 7
						// pixels so the QAT tucks toward the orb. An extent of 100 then advances
						// mainRect by 93.
						if (qatExtentOnTopIsPositive && ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.Orb)
						{
							qatExtentOnTop += -7;
							qatRect.X += -7;
						}

						// The QAT, its trailing separator and the customize button are placed only
						// if the extent fits the remaining width. The QAT rect is assigned even
						// when the extent is zero, because the customize button reads its vertical
						// bounds from QatAreaElement.
						if (qatExtentOnTop <= mainRect.Width)
						{
							mainRect.X += qatExtentOnTop;
							mainRect.Width -= qatExtentOnTop;

							this.QatAreaElement.Rect = qatRect;

							if (qatExtentOnTopIsPositive)
							{
								this.ChildElements.Add(this.QatAreaElement);

								// clip the bottom border of the QatArea on display at top
								mainRect.X += 1;
								mainRect.Width -= 1;

								if (ribbon.Style == RibbonStyle.Office2010)
								{
									if (!Infragistics.Win.Utilities.IsHighContrast)
									{
										ImageUIElement qatSeparator = new ImageUIElement(this, ribbon.ToolbarsManager.Office2010QATTopSeparatorBitmap);
										qatSeparator.CenterImage = true;
										qatSeparator.Rect = new Rectangle(mainRect.X, qatRect.Y, 4, qatRect.Height);

										this.ChildElements.Add(qatSeparator);
									}
									
									mainRect.X += 4;
									mainRect.Width -= 4;
								}
							}

							// The customize button is placed only if its metric width fits. It is
							// followed by a 2-pixel gap, and in Scenic by a further 10-pixel
							// separator whose space is reserved even in high contrast.
							Rectangle customizeRect = mainRect;
							customizeRect.Width = ribbon.Metrics.QatCustomizeButtonWidth;

							if (mainRect.Width >= customizeRect.Width)
							{
								// Make sure the vertical extent of customizeRect is limited to the qat rect inside of the borders.
								// The rect inside of borders extends down beyond the mainRect.Y
								customizeRect.Y		= QatAreaElement.RectInsideBorders.Y;
								customizeRect.Height	= QatAreaElement.RectInsideBorders.Height;

								mainRect.X += customizeRect.Width + 2;
								mainRect.Width -= customizeRect.Width + 2;

								this.CustomizeElement.Rect = customizeRect;

								this.ChildElements.Add(this.CustomizeElement);
								// Make sure we are on Scenic style, and not High Contrast mode. 
								// If so, then draw another qat separator next to the QatCustomizeButton location.
								if (ribbon.Style == RibbonStyle.Scenic)
								{
									if (!Infragistics.Win.Utilities.IsHighContrast)
									{
										ImageUIElement qatSeparator = new ImageUIElement(this, ribbon.ToolbarsManager.QatTopSeparatorBitmap);
										qatSeparator.CenterImage = true;
										qatSeparator.Rect = new Rectangle(mainRect.X, qatRect.Y, 10, qatRect.Height);

										this.ChildElements.Add(qatSeparator);
									}
									mainRect.X += 10;
									mainRect.Width -= 10;

								}
							}
						}
					}

					// Keep the caption area rectangle that remains after the qat, spanning the element's full height.
					captionRect = mainRect;
					tabAreaRect = mainRect;
					this.captionAreaRectIncludingContextualTabGroups = mainRect;
					this.captionAreaRectIncludingContextualTabGroups.Y = this.Rect.Y;
					this.captionAreaRectIncludingContextualTabGroups.Height = this.Rect.Height;

					// Walks the displayed tabs in row order and merges consecutive tabs of the
					// same contextual group into one rect. When the group changes or the row ends,
					// a caption bar is placed for the finished group; textArea collects the union
					// of all placed bars.
					if (ribbon.Metrics.ShowContextualTabGroupCaptions && tabAreaRect.Width > 0)
					{
						Rectangle textArea = Rectangle.Empty;

						// Only show the caption elements if the ContextualTabGroup collection has elements
						if (ribbon.ContextualTabGroups.Count > 0)
						{
							ITabItem tabItem	= ribbon.TabManager.FirstDisplayedTabItem;

							ContextualTabGroup lastContextualGroup = null;

							Rectangle tabRect = Rectangle.Empty;
							Rectangle captionBarRect = captionRect;
							// One pixel taller than the caption rect so the bars can reach one row
							// further down.
							captionBarRect.Height = captionBarRect.Height + 1;

							while (tabItem != null)
							{
								// The tab item may not be a RibbonTab (e.g. the backstage tab item).
								RibbonTab ribbonTab = tabItem as RibbonTab;

								// A non-contextual tab that directly follows a group also enters
								// here; it closes that group and then sets lastContextualGroup
								// back to null.
								if (ribbonTab != null && 
                                   (ribbonTab.ContextualTabGroup != null ||
                                    lastContextualGroup != null))
								{
									UIElement tabElem = ribbon.TabManager.GetUIElement(tabItem);
									Rectangle tabElemRect = tabElem != null ? tabElem.Rect : Rectangle.Empty;

									// On a group change, the next tab's rect and the finished
									// group's rect are pulled apart. With a group ending at 200
									// and the next tab starting at 195, delta is 5, so the next
									// tab is trimmed to start at 200.
									if (ribbonTab.ContextualTabGroup != lastContextualGroup && lastContextualGroup != null)
									{
                                        // Adjust the rects so that neither overlap a little.
                                        //
                                        if (tabElemRect.IntersectsWith(tabRect))
                                        {
                                            if (tabElemRect.Left < tabRect.Right)
                                            {
                                                int delta = tabRect.Right - tabElemRect.Left;
                                                tabElemRect.X += delta;
                                                tabElemRect.Width -= delta;
                                            }
                                            else if (tabElemRect.Right > tabRect.Left)
                                            {
                                                int delta = tabElemRect.Right - tabRect.Left;
                                                tabRect.X += delta;
                                                tabRect.Width -= delta;
                                            }
                                        }
												
										this.PositionTabGroupCaptionElement(
											oldSiblings,
											lastContextualGroup,
											tabRect,
											captionBarRect,
											ref textArea);

										lastContextualGroup = null;
									}
									// The first visible item has a bag rect that doesn't match the element rect for that tab.
									// This causes an overlap when the InterTabSpacing is negative so we need to adjust for that when
									// dealing with the first visible tab
									else if (lastContextualGroup == null &&
												tabItem != ribbon.TabManager.FirstVisibleTabItem &&
												ribbon.TabManager.InterTabSpacingResolved < 0)
									{
										tabElemRect.X += -ribbon.TabManager.InterTabSpacingResolved;
										tabElemRect.Width -= -ribbon.TabManager.InterTabSpacingResolved;
									}

									// A tab without an element ends the scan; a group still in
									// progress is closed right after the loop.
									if (tabElem == null)
										break;

									if (lastContextualGroup == null)
										tabRect = tabElemRect;
									else
										tabRect = Rectangle.Union(tabRect, tabElemRect);

                                    lastContextualGroup = ribbonTab.ContextualTabGroup;
								}

								// Use GetNextVisibleTabItemInRow to avoid missing overflow items (they are not in TabLayout).
                                tabItem = ribbon.TabManager.GetNextVisibleTabItemInRow(tabItem);
							}

							// Closes the group that was still open when the row ended, such as one
							// holding the last tab.
							if (lastContextualGroup != null)
							{
								this.PositionTabGroupCaptionElement(
									oldSiblings,
									lastContextualGroup,
									tabRect,
									captionBarRect,
									ref textArea);

								lastContextualGroup = null;
							}
						}

						// With bars placed, the caption splits in two: mainRect ends at the bars'
						// left edge and tabAreaRect runs from their right edge to the caption's
						// right edge. For a caption spanning 100..600 and bars spanning 250..400,
						// mainRect gets width 150 and tabAreaRect 400..600 (403..600 in
						// Scenic-like styles).
						if (!textArea.IsEmpty)
						{
							mainRect.Width = textArea.Left - mainRect.Left;

							tabAreaRect.X = textArea.Right;
							tabAreaRect.Width = captionRect.Right - textArea.Right;

							if (ribbon.Style == RibbonStyle.Scenic || ribbon.Style == RibbonStyle.Office2013 || ribbon.Style == RibbonStyle.Office2010)
							{
								tabAreaRect.X += SCENIC_CONTEXTUALTABGROUP_LEFT_ADJUSTMENT + 1;
								tabAreaRect.Width -= SCENIC_CONTEXTUALTABGROUP_LEFT_ADJUSTMENT + 1;
							}
						} 
					}
				}

				// Avoid measuring the caption text unless the rect before the contextual groups
				// is smaller than the one after them. Only then do we need to know whether the
				// caption fits in the first rect; if not, the other rect is used.
				Rectangle captionTextArea = Rectangle.Empty;

				// Scenic-like styles prefer the area left of the groups. They measure text only
				// when that area is narrower than the right one, and switch to the right area if
				// the text is wider. Other styles just take the wider area; with no bars both
				// areas are equal and mainRect is used.
				switch (ribbon.Style)
				{
					case RibbonStyle.Scenic:
					case RibbonStyle.Office2013:
					case RibbonStyle.Office2010:
						captionTextArea = mainRect;

						if (mainRect.Width < tabAreaRect.Width)
						{
							using ( Graphics graphics = this.Control.CreateGraphics() )
							{
                                // The caption appearance could have come from the theme which
                                // won't show up on the ribbon's caption appearance.
                                //
                                AppearanceData appData = new AppearanceData();
                                // Only the font is requested, because the caption font may come
                                // from a theme rather than the ribbon's own caption appearance.
                                AppearancePropFlags flags = AppearancePropFlags.FontData;
                                ribbon.ResolveCaptionAreaAppearance(ref appData, ref flags);
                                Font captionFont = null;

                                bool bDispose = true;

                                try
                                {
                                    captionFont = appData.CreateFont(this.Control.Font);

                                    // If no font could be created, the control's font is used
                                    // instead and is not disposed, because this code does not own
                                    // it.
                                    if (captionFont == null)
                                    {
                                        captionFont = this.Control.Font;
                                        bDispose = false;
                                    }

                                    // Scenic measures a fixed test string instead of the real
                                    // caption, so its choice of area does not depend on the
                                    // caption text.
                                    string testText = ribbon.Style == RibbonStyle.Scenic ? "WWWWWWWW" : ribbon.Metrics.ParsedRibbonCaption.GetText(true);

                                    float textWidth = DrawUtility.MeasureString(graphics, testText, captionFont).Width;

                                    if (mainRect.Width < textWidth)
                                        captionTextArea = tabAreaRect;
                                }
                                finally
                                {
                                    if (bDispose && captionFont != null)
                                        captionFont.Dispose();
                                }
                            }
						}

						break;
					default:
						if (mainRect.Width > tabAreaRect.Width)
							captionTextArea = mainRect;
						else
							captionTextArea = tabAreaRect;
                        break;
				}

				if (captionTextArea.Width > 0)
				{
					// Raised by the same 3 pixels as the system menu icon when the padding is tall
					// and the window is normal.
					if (topPadding > 4 && ribbon.ToolbarsManager.FormWindowState == FormWindowState.Normal)
					{
						captionTextArea.Y -= 3;
					}
					this.CaptionElement.Rect = captionTextArea;

					this.ChildElements.Add(this.CaptionElement);
				}
			}

			// Buttons are laid out right to left in the order close, maximize, restore, minimize,
			// context help, display options; each call consumes its width from the right side of
			// buttonArea.
			if (captionButtons != FormCaptionButtons.None)
			{
				bool close = (captionButtons & FormCaptionButtons.Close) != 0;
				bool maximize = (captionButtons & FormCaptionButtons.Maximize) != 0;
				bool restore = (captionButtons & FormCaptionButtons.Restore) != 0;
				bool minimize = (captionButtons & FormCaptionButtons.Minimize) != 0;
				bool contextHelp = (captionButtons & FormCaptionButtons.ContextHelp) != 0;
				bool ribbonDisplayOptions = (captionButtons & FormCaptionButtons.RibbonDisplayOptions) != 0;

                // In Office2013 style the context help button is placed before the ribbon display options button.
                bool swapContextHelpAndRibbonDisplayOptions = contextHelp && ribbonDisplayOptions && (minimize || maximize || restore) && close &&
                                                                ribbon.ToolbarsManager.StyleResolved == ToolbarStyle.Office2013;

				if (close)
				{
					buttonArea = this.PositionCaptionButton(ribbon, buttonArea, SystemButtonId.Close, oldSiblings);
				}


				if (maximize)
				{
					buttonArea = this.PositionCaptionButton(ribbon, buttonArea, SystemButtonId.Maximize, oldSiblings);
				}
				
				if (restore)
				{
					buttonArea = this.PositionCaptionButton(ribbon, buttonArea, SystemButtonId.Restore, oldSiblings);
				}
				
				if (minimize)
				{
					buttonArea = this.PositionCaptionButton(ribbon, buttonArea, SystemButtonId.Minimize, oldSiblings);
				}
				
				if (contextHelp && !swapContextHelpAndRibbonDisplayOptions)
				{
					buttonArea = this.PositionCaptionButton(ribbon, buttonArea, SystemButtonId.ContextHelp, oldSiblings);
				}
				
				if (ribbonDisplayOptions)
				{
					buttonArea = this.PositionCaptionButton(ribbon, buttonArea, SystemButtonId.RibbonDisplayOptions, oldSiblings);
				}
				
                if (swapContextHelpAndRibbonDisplayOptions)
                {
                    buttonArea = this.PositionCaptionButton(ribbon, buttonArea, SystemButtonId.ContextHelp, oldSiblings);
                }
			}

            // The system menu element is added last, reusing the old element found for the same
            // tool when one exists.
            if (false == systemMenuIconRect.IsEmpty)
			{
				// system menu tool can be null
				SystemMenuTool tool = ribbon.ToolbarsManager.CaptionSystemMenu;
				
				if (tool != null)
				{

					UIElement oldElement = UIElement.ExtractExistingElement(oldSiblings, tool.GetToolbarUIElementType(), true, tool) as UIElement;

					// Get the element to use to drag off from the tool
					UIElement element = tool.GetToolbarUIElement(this, oldElement, tool.DrawAsActive, tool.IsPressed);

					element.Rect = systemMenuIconRect;

					this.ChildElements.Add(element);
				}
			}
		}

        #endregion // PositionChildElements

        #region PositionCaptionButton

        /// <summary>
        /// Places one caption button at the right edge of workRect, aligned to its top, and returns
        /// workRect narrowed by the button's width. It narrows by 2 more pixels when the style is
        /// not Office2007 or the form display is Standard, and either themes are active or the
        /// button is Close. For example, a 40-wide Close with X 800 and Width 120 lands at 880..920
        /// and leaves width 78.
        /// </summary>
        private Rectangle PositionCaptionButton(
			Ribbon ribbon,
			Rectangle workRect,
			SystemButtonId id, 
			ArrayList oldElements)
		{
			Size captionButtonSize = ribbon.Metrics.GetCaptionButtonSize(id);

			Rectangle buttonRect = new Rectangle(
				workRect.Right - captionButtonSize.Width, 
				workRect.Y, 
				captionButtonSize.Width, 
				captionButtonSize.Height);

			workRect.Width -= captionButtonSize.Width;
			
			UltraToolbarsManager toolbarsManager = ribbon.ToolbarsManager;

			if (toolbarsManager != null)
			{
				if (toolbarsManager.StyleResolved != ToolbarStyle.Office2007 ||
					toolbarsManager.FormDisplayStyleResolved == FormDisplayStyle.Standard)
				{
					if (toolbarsManager.ThemesActive)
					{
						workRect.Width -= 2;
					}
					else
					{
						if (id == SystemButtonId.Close)
						{
							workRect.Width -= 2;
						}
					}
				}
			}

			
			// An existing button with the same id is taken from the previous children and
			// re-initialized; otherwise a new one is built.
			RibbonCaptionButtonUIElement buttonElem = UIElement.ExtractExistingElement(oldElements, typeof(RibbonCaptionButtonUIElement), true, id) as RibbonCaptionButtonUIElement;

			if (buttonElem == null)
			{
				buttonElem = new RibbonCaptionButtonUIElement(this, ribbon, id);
			}
			else
			{
				buttonElem.InitializeElement(ribbon);
			}
			
			buttonElem.Rect = buttonRect;

			this.ChildElements.Add(buttonElem);

			return workRect;
		}

        #endregion // PositionCaptionButton

        #region PositionTabGroupCaptionElement

        /// <summary>
        /// Builds or reuses the caption bar for one contextual group over its merged tab rect and
        /// unions the bar into contextGroupsRect. When clipping to the caption leaves no width, it
        /// adds no bar and leaves the union as it was.
        /// </summary>
        internal void PositionTabGroupCaptionElement(
			ArrayList				oldElements, 
			ContextualTabGroup		tabGroup, 
			Rectangle				tabItemRect, 
			Rectangle				captionRect, 
			ref Rectangle			contextGroupsRect)
		{
			
			Rectangle	tabCaptionRect			= tabItemRect;
            tabCaptionRect.Y = captionRect.Y;

            // Scenic-like bars start 2 pixels left and grow 5 pixels wider than their tabs.
            if (this.Ribbon.Style == RibbonStyle.Scenic || this.Ribbon.Style == RibbonStyle.Office2013 || this.Ribbon.Style == RibbonStyle.Office2010)
            {
                tabCaptionRect.X -= SCENIC_CONTEXTUALTABGROUP_LEFT_ADJUSTMENT;
                tabCaptionRect.Width += SCENIC_CONTEXTUALTABGROUP_WIDTH_ADJUSTMENT; // this is really to 'hide' the border
            }

            // Intersect with the caption rect before the height of the bar is calculated.
            //
            tabCaptionRect.Intersect(captionRect);

            if (0 == tabCaptionRect.Width)
                return;

			// Bar heights end just above the tab row. Office2010 maximized runs from padding + 1
			// to the tab top; a normal window starts at 4 and stops one row earlier; Scenic starts
			// at 4; Office2013 keeps the clipped Y. With tabs at Y 50, a Scenic bar gets Y 4 and
			// height 45, while other styles fill the caption rect.
			if (this.Ribbon.Style == RibbonStyle.Office2010)
			{
				if (this.Ribbon.ToolbarsManager.FormWindowState == FormWindowState.Maximized)
				{
					tabCaptionRect.Y = this.Ribbon.Metrics.CaptionAreaPaddingTopResolved + 1;
					tabCaptionRect.Height = tabItemRect.Y - tabCaptionRect.Y;
				}
				else
				{
					tabCaptionRect.Y = 4;
					tabCaptionRect.Height = tabItemRect.Y - tabCaptionRect.Y - 1;
				}
			}
			else if (this.Ribbon.Style == RibbonStyle.Scenic)
			{
				tabCaptionRect.Y = SCENIC_CONTEXTUALTABGROUP_BAR_HEIGHT;
                tabCaptionRect.Height = tabItemRect.Y - tabCaptionRect.Y - 1;
			}
            else if (this.Ribbon.Style == RibbonStyle.Office2013)
            {
                tabCaptionRect.Height = tabItemRect.Y - tabCaptionRect.Y - 1;
            }
            else
            {
                tabCaptionRect.Y = captionRect.Y;
                tabCaptionRect.Height = captionRect.Height;
            }

			// Bars are matched by their group, so a group keeps its element across layout passes.
			ContextualTabGroupCaptionUIElement bar = UIElement.ExtractExistingElement(oldElements, typeof(ContextualTabGroupCaptionUIElement), true, tabGroup) as ContextualTabGroupCaptionUIElement;

			if (bar == null)
			{
				bar = new ContextualTabGroupCaptionUIElement(this);
			}

            bar.Initialize(tabGroup);
			bar.Rect = tabCaptionRect;

			this.ChildElements.Add(bar);

			if (contextGroupsRect.IsEmpty)
				contextGroupsRect = tabCaptionRect;
			else
				contextGroupsRect = Rectangle.Union(tabCaptionRect, contextGroupsRect);
		}
		#endregion PositionTabGroupCaptionElement

		#endregion Public Methods
		#endregion Methods

		#region RectInsideBorders

		/// <summary>
		/// Returns the element's rectangle inside its borders
		/// </summary>
		public override System.Drawing.Rectangle RectInsideBorders
		{
			get	
			{ 
				// Removes the resolved top and bottom padding; without a ribbon it uses 4 on top
				// and 2 at the bottom, so Y 0 and Height 30 become Y 4 and Height 24. The result
				// is then clipped to the parent's inside rect.
				Rectangle rect = this.Rect;

				Ribbon ribbon = this.Ribbon;

				if ( ribbon != null )
				{
					int captionAreaPaddingTopResolved = ribbon.Metrics.CaptionAreaPaddingTopResolved;

					rect.Height -= captionAreaPaddingTopResolved + ribbon.Metrics.CaptionAreaPaddingBottomResolved;
					rect.Y += captionAreaPaddingTopResolved;
				}
				else
				{
					int captionAreaPaddingTopResolved = 4;

					rect.Height -= captionAreaPaddingTopResolved + 2;
					rect.Y += captionAreaPaddingTopResolved;
				}

				// Use the cached parentElement field instead of checking the virtual property
				if (this.parentElement != null)
					rect.Intersect(this.parentElement.RectInsideBorders);

				return rect; 
			}
		}


		#endregion RectInsideBorders

		#region UIRole

		/// <summary>
		/// The <see cref="Infragistics.Win.AppStyling.UIRole"/> used for appearance resolution.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				Ribbon ribbon = this.Ribbon;

				// Without a ribbon no role is returned.
				if (ribbon == null)
					return null;

				return StyleUtils.GetRole(ribbon.ToolbarsManager, StyleUtils.Role.RibbonCaptionArea);
			}
		}

		#endregion //UIRole

		#region DrawTheme
		/// <summary>
		/// <see cref="UIElement.DrawTheme"/>
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns>Always true</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			Ribbon ribbon = this.Ribbon;
			UltraToolbarsManager manager = ribbon.ToolbarsManager;

			if (manager == null)
				return base.DrawTheme(ref drawParams);

			// Themed painting applies only with the OfficeTheme form border style; in every other
			// case the base drawing runs.
			if (manager.CurrentToolbarFormBorderStyle != ToolbarFormBorderStyle.OfficeTheme)
				return base.DrawTheme(ref drawParams);

			// get the active flag the way the system menu button does it.
			bool active = manager.DrawCaptionAsActive;

			Rectangle rect = this.Rect;

			ThemedWindow.WindowEnabledState state;

			// Disabled wins over the active flag; otherwise the manager's active-caption flag
			// picks between active and inactive.
			if (this.Enabled == false)
				state = ThemedWindow.WindowEnabledState.Disabled;
			else if (active)
				state = ThemedWindow.WindowEnabledState.Active;
			else
				state = ThemedWindow.WindowEnabledState.Inactive;

			// Paints the themed window caption across the whole element and returns true, so the
			// base theme drawing is skipped.
			XPThemes.Window.DrawWindowCaption(false, ThemedWindow.WindowState.Normal, state, ref drawParams, rect, drawParams.InvalidRect);

			return true;
		}

		#endregion //DrawTheme

		#region DrawBackColor
		/// <summary>
		/// <see cref="UIElement.DrawBackColor"/>
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
            // The caption is drawn by the ribbon in this case, so drawing it again 
            // here would draw the gradient wrong.
			if (Ribbon.Style == RibbonStyle.Office2010 && drawParams.AppearanceData.BackGradientStyle == GradientStyle.Vertical)
				return;

			base.DrawBackColor(ref drawParams);
		}
		#endregion //DrawBackColor

        #region IElementSupportsGlass Members

        bool IElementSupportsGlass.ShouldDrawTextWithGlow
        {
            get 
            {
                // Glow is off when no ribbon is present.
                return null != this.Ribbon && this.Ribbon.DrawCaptionTextWithGlow;
            }
        }

        bool IElementSupportsGlass.SupportsGlass
        {
            get
            {
                // Follow the same logic as IsOnGlassArea.
                //
                Ribbon ribbon = this.Ribbon;

                // Glass is never reported at design time, even when the ribbon sits on the glass
                // area.
                return !ribbon.IsDesignMode && ribbon.IsOnGlassArea;
            }
        }

        #endregion
    }
}
