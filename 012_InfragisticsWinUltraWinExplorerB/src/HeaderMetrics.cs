using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
        #region Class HeaderMetrics

    /// <summary>
    /// Utility class for retrieving explorer bar header metrics
    /// </summary>
    internal class HeaderMetrics
    {
        #region Constructor

        /// <summary>
        /// Constructor. 
        /// </summary>
        internal HeaderMetrics(UltraExplorerBar explorerBar)
        {
            this.explorerBar = explorerBar;
        }

        #endregion // Constructor

        #region Public Properties

        #region BorderThickness

        /// <summary>
        /// Returns the border thickness margins of the header area. 
        /// This may be a non-symmetrical border.
        /// </summary>
        internal Padding BorderThickness
        {
            get
            {
                // Outside the explorer bar style the header draws no border, so a shared zero
                // padding is returned and nothing is cached.
                if ( this.explorerBar.IsExplorerBarStyle == false )
                    return this.borderThicknessZero;

                // The value is computed once and kept until ResetCachedMetrics clears it, so a
                // theme change needs a reset to take effect.
                if (this.borderThickness == null)
                {
					if (this.explorerBar.ThemesActive)
					{
						Margins btMargins = XPThemes.Explorer.GetHeaderBorderThicknesses(ThemedExplorer.HeaderType.NormalGroupHeader);
						// Theme margins are copied into a Padding so callers read one type whether
						// or not themes are active.
						this.borderThickness = new Padding(btMargins.Left, btMargins.Top, btMargins.Right, btMargins.Bottom);
					}
                    else
						this.borderThickness = new Padding(1, 1, 1, 1);
                }


                return this.borderThickness;
            }
        }

        #endregion // BorderThickness

        #region ExpandButtonSize

        /// <summary>
        /// Returns the size of the expansion button. If theming is active this size
        /// takes the theme metrics into consideration. If themes are not active a fixed
        /// default size is returned.
        /// </summary>
        internal System.Drawing.Size ExpandButtonSize
        {
            get
            {
                // Other styles have no expand button; a zero size keeps the header height driven
                // by text and image alone.
                if ( this.explorerBar.IsExplorerBarStyle == false )
                    return this.expandButtonSizeZero;

                // Size.Empty marks "not yet computed". A theme that reported a 0x0 button would
                // leave this empty and query the theme again on every call.
                if (this.expandButtonSize == System.Drawing.Size.Empty)
                {
                    // Query the theme button size only if themes are active
                    if (this.explorerBar.ThemesActive)
                    {
						// The cached graphics may be unavailable, for example before a handle
						// exists; the fixed 19x19 fallback covers that case.
						System.Drawing.Graphics graphics = DrawUtility.GetCachedGraphics(this.explorerBar);
						if (null != graphics)
						{
							System.Drawing.Size expandSize = XPThemes.Explorer.GetButtonSize(ThemedExplorer.ExplorerButtonType.NormalGroupExpand, ThemedExplorer.ExplorerButtonState.Normal, graphics);
							System.Drawing.Size collapseSize = XPThemes.Explorer.GetButtonSize(ThemedExplorer.ExplorerButtonType.NormalGroupCollapse, ThemedExplorer.ExplorerButtonState.Normal, graphics);

							// The graphics is released before the size is stored so it is never
							// held across the cache assignment.
							DrawUtility.ReleaseCachedGraphics(graphics);
							graphics = null;

							// The larger of the expand and collapse glyphs is taken so the header
							// does not change height on toggle, e.g. 17x19 and 19x17 give 19x19.
							this.expandButtonSize = new System.Drawing.Size(Math.Max(expandSize.Width, collapseSize.Width), 
																			Math.Max(expandSize.Height, collapseSize.Height) );
						}
						else
							this.expandButtonSize = new System.Drawing.Size(19, 19);
                    }
                    else
                        this.expandButtonSize = new System.Drawing.Size(19, 19);
                }

                return this.expandButtonSize;
            }
        }

        #endregion // ExpandButtonSize 

        #region ExpandButtonPadding

        /// <summary>
        /// Gets the expand button extra padding inside the header area.
        /// </summary>
        internal Padding ExpandButtonPadding
        {
            get
            {
                if ( this.explorerBar.IsExplorerBarStyle == false )
                    return this.expandButtonPaddingZero;

                // Null means "not yet computed"; ResetCachedMetrics sets it back to null.
                if (this.expandButtonPadding == null)
                {
					if (this.explorerBar.ThemesActive)
					{
						Margins btPadding = XPThemes.Explorer.GetHeaderPadding(ThemedExplorer.HeaderType.NormalGroupHeader);
						this.expandButtonPadding = new Padding(btPadding.Left, btPadding.Top, btPadding.Right, btPadding.Bottom);
					}
                    else
                        this.expandButtonPadding = new Padding(1, 2, 4, 2);
                }

                return this.expandButtonPadding;
            }
        }

        #endregion // ExpandButtonPadding 

        #region ExpandButtonPaddingHorzTotal

        /// <summary>
        /// Gets the total combined horizontal padding amounts for the expand button.
        /// </summary>
        internal int ExpandButtonPaddingHorzTotal
        {
            get
            {
                // With themes off this is 1 + 4 = 5.
                return this.ExpandButtonPadding.Left + this.ExpandButtonPadding.Right;
            }
        }

        #endregion // ExpandButtonPaddingHorzTotal 

        #region FocusRectPadding

        /// <summary>
        /// Returns the padding amount around the focus rect of the header
        /// </summary>
        internal Padding FocusRectPadding
        {
            get
            {
                if (this.focusRectPadding == null)
                {
                    // The explorer bar view style uses a zero bottom inset; other styles get
                    // 3,3,3,2.
                    if (this.explorerBar.IsViewStyleExplorerBar)
                        this.focusRectPadding = new Padding(2, 2, 2, 0);
                    else
                        this.focusRectPadding = new Padding(3, 3, 3, 2);
                }

                return this.focusRectPadding;
            }
        }

        #endregion // FocusRectPadding 
        
        #region ImagePadding

        /// <summary>
        /// Returns the padding to use around header images when in Extra Large or Large mode.
        /// </summary>
        internal Padding ImagePadding
        {
            get
            {
                if (this.imagePadding == null)
                {
                    if (this.explorerBar.IsViewStyleExplorerBar)
                        this.imagePadding = new Padding(1, 1, 1, 1);
                    else
						this.imagePadding = new Padding(3, 3, 3, 3);
                }

                return this.imagePadding;
            }
        }

        #endregion // ImagePadding 
        
        #region ImagePaddingHorzTotal

        /// <summary>
        /// Gets the total combined horizontal padding amounts for the header images.
        /// </summary>
        internal int ImagePaddingHorzTotal
        {
            get
            {
                return this.ImagePadding.Left + this.ImagePadding.Right;
            }
        }

        #endregion // ImagePaddingHorzTotal 

        #region ImagePaddingVertTotal

        /// <summary>
        /// Gets the total combined vertical padding amounts for the header images.
        /// </summary>
        internal int ImagePaddingVertTotal
        {
            get
            {
                return this.ImagePadding.Top + this.ImagePadding.Bottom;
            }
        }

        #endregion // ImagePaddingVertTotal 

        #region PaddingBetweenTextAndImage

        /// <summary>
        /// Returns the padding to be used between the image and the expand button and the text.
        /// </summary>
        internal Padding PaddingBetweenTextAndImage
        {
            get
            {
                if (this.paddingBetweenTextAndImage == null)
                {
					this.paddingBetweenTextAndImage = new Padding(3, 3, 3, 3);
                }

                return this.paddingBetweenTextAndImage;
            }
        }

        #endregion // PaddingBetweenTextAndImage 
        
        #region TextPadding

        /// <summary>
        /// Returns the padding to use to take border widths and internal spacing into consideration.
        /// </summary>
        internal Padding TextPadding
        {
            get
            {
                if (this.textPadding == null)
                {
                        // Toolbox style is checked first, so it wins over any view style check
                        // below it.
                        if (this.explorerBar.IsToolboxStyle)
                        this.textPadding = new Padding(3, 1, 3, 1);
                    else if (this.explorerBar.IsViewStyleExplorerBar)
                        this.textPadding = new Padding(11, 5, 1, 4);
                    else if (this.explorerBar.IsViewStyleOffice2003)
                        this.textPadding = new Padding(3, 5, 3, 5);
                    else if (this.explorerBar.IsViewStyleVisualStudio2005)
                        this.textPadding = new Padding(3, 1, 0, 0);
                    else
                        this.textPadding = new Padding(3, 3, 3, 3);
                }

                return this.textPadding;
            }
        }

        #endregion // TextPadding 
        
        #region TextPaddingNavigationPaneHeader

        /// <summary>
        /// Returns the padding to use to take border widths and internal spacing into consideration for navigation pane headers.
        /// </summary>
        internal Padding TextPaddingNavigationPaneHeader
        {
            get
            {
                if (this.textPaddingNavigationPaneHeader == null)
					this.textPaddingNavigationPaneHeader = new Padding(1, 1, 1, 1);

                return this.textPaddingNavigationPaneHeader;
            }
        }

        #endregion // TextPaddingNavigationPaneHeader 

        #region TextPaddingHorzTotal

        /// <summary>
        /// Gets the total combined horizontal padding amounts for the header text.
        /// </summary>
        internal int TextPaddingHorzTotal
        {
            get
            {
                return this.TextPadding.Left + this.TextPadding.Right;
            }
        }

        #endregion // TextPaddingHorzTotal 

        #region TextPaddingHorzTotalNavigationPaneHeader

        /// <summary>
        /// Gets the total combined horizontal padding amounts for the navigation pane header text.
        /// </summary>
        internal int TextPaddingHorzTotalNavigationPaneHeader
        {
            get
            {
                return this.TextPaddingNavigationPaneHeader.Left + this.TextPaddingNavigationPaneHeader.Right;
            }
        }

        #endregion // TextPaddingHorzTotalNavigationPaneHeader 

        #region TextPaddingVertTotal

        /// <summary>
        /// Gets the total combined vertical padding amounts for the header text.
        /// </summary>
        internal int TextPaddingVertTotal
        {
            get
            {
                return this.TextPadding.Top + this.TextPadding.Bottom;
            }
        }

        #endregion // TextPaddingVertTotal 

        #region TextPaddingVertTotalNavigationPaneHeader

        /// <summary>
        /// Gets the total combined vertical padding amounts for the navigation pane header text.
        /// </summary>
        internal int TextPaddingVertTotalNavigationPaneHeader
        {
            get
            {
                return this.TextPaddingNavigationPaneHeader.Top + this.TextPaddingNavigationPaneHeader.Bottom;
            }
        }

        #endregion // TextPaddingVertTotalNavigationPaneHeader 

        #region ExpansionIndicatorWidthAndHeight

        internal static int ExpansionIndicatorWidthAndHeight
        {
            get
            {
                return 9;
            }
        }

        #endregion // ExpansionIndicatorWidthAndHeight 

        #region ExpansionIndicatorHorizontalOffset

        internal static int ExpansionIndicatorHorizontalOffset
        {
            get
            {
                return 5;
            }
        }

        #endregion // ExpansionIndicatorHorizontalOffset 
        
        #endregion // Public Properties

        #region Public Methods

        #region GetHeight
        /// <summary>
        /// Gets the header height for a given <paramref name="group"/> whose header area has a width of <paramref name="width"/>.
        /// </summary>
        /// <param name="group">The <see cref="UltraExplorerBarGroup"/> object from which to derive the header's height.</param>
        /// <param name="width">The <see cref="UltraExplorerBarGroup"/> object's assigned width.</param>
        /// <returns>
        /// The header height as determined by the explorer bar's view style and a (passed in) <see cref="UltraExplorerBarGroup"/> 
        /// instance's properties and its header's text.
        /// </returns>
        internal int GetHeight(UltraExplorerBarGroup group, int width)
        {
            // Uses the normal header padding, not the navigation pane header padding.
            return GetHeight( group, width, false );
        }

        internal int GetHeight(UltraExplorerBarGroup group, int width, bool isNavigationPaneHeader)
        {
            // A null group is rejected, but a group detached from a control only yields 0.
            if (group == null)
                throw new ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_22"));

            UltraExplorerBar explorerBar = group.ExplorerBar;
            if (explorerBar == null)
                return 0;

            if (group.SettingsResolved.HeaderVisible == false)
                return 0;

            // The navigation pane header can be hidden on its own even when the group header is
            // visible.
            if (isNavigationPaneHeader && !explorerBar.NavigationCurrentGroupAreaHeaderVisible)
                return 0;

            int textHeightNeeded = 0;
            int imageHeightNeeded = 0;

            AppearanceData appData = new AppearanceData();

            // This is a fixed mask of appearance properties to resolve; it must cover at least the
            // font and image read below.
            AppearancePropFlags flags = (AppearancePropFlags)65012040;

            group.ResolveHeaderAppearance(ref appData,
                                            ref flags,
                                            group.IsInEditMode,
                                            group.IsHeaderHotTracking,
                                            group.Active,
                                            group.Selected,
                                            group.IsDisplayingLargeHeaderImages,
                                            isNavigationPaneHeader);

            System.Drawing.Font font = explorerBar.Font;

            // A font made from appearance data is owned here and disposed after measuring; the
            // control's own font is never disposed.
            System.Drawing.Font tempFont = null;

            if (appData.HasFontData == true)
            {
                tempFont = appData.CreateFont(font);

                if (tempFont != null)
                    font = tempFont;
            }

            System.Drawing.Graphics graphics = DrawUtility.GetCachedGraphics(explorerBar);

            // Empty text is measured as "Wj", which has both a tall cap and a descender, so an
            // empty header keeps one full line of height.
            string str = (group.Text == null || group.Text.Length == 0) ? "Wj" : group.Text;

            System.Drawing.Size measureTextGroupNormal = DrawUtility.MeasureString(graphics,
                                                                                    str,
                                                                                    font,
                                                                                    DrawUtility.GetGdiDrawStringFlags(explorerBar)).ToSize();
            // Wrapping is measured only for real text with MaxLines above 1; otherwise one line's
            // height is used.
            if (group.SettingsResolved.MaxLines > 1 &&
                group.Text != null &&
                group.Text.Length > 0)
            {
                int availableWidth = UltraExplorerBarUtility.GetWidthAvailableForHeaderText(group, width, ref appData, isNavigationPaneHeader);

                // Four pixels less than the computed width are used so that measuring wraps no
                // later than drawing does.
                availableWidth = availableWidth - 4;

                System.Drawing.Size measureText = DrawUtility.MeasureString(graphics,
                                                                            group.Text,
                                                                            font,
                                                                            availableWidth,
                                                                            DrawUtility.GetGdiDrawStringFlags(explorerBar)).ToSize();

                // Wrapped height is capped at MaxLines single lines, e.g. a line height of 15 and
                // MaxLines 2 give at most 30 however long the text is.
                textHeightNeeded = Math.Min((measureTextGroupNormal.Height * group.SettingsResolved.MaxLines),
                                                    measureText.Height);
            }
            else
            {                
                textHeightNeeded = measureTextGroupNormal.Height;
            }

            if (isNavigationPaneHeader)
                textHeightNeeded += explorerBar.Metrics.Header.TextPaddingVertTotalNavigationPaneHeader;
            else
            	textHeightNeeded += explorerBar.Metrics.Header.TextPaddingVertTotal;

            // The graphics is released only after both measurements have run.
            DrawUtility.ReleaseCachedGraphics(graphics);

            if (tempFont != null)
                tempFont.Dispose();

            if (appData.Image != null)
            {
                // Large group header images in the explorer bar view style add no height here, so
                // only small images go through the max with text height.
                if (explorerBar.IsExplorerBarStyle == false ||
                    explorerBar.IsViewStyleExplorerBar == false ||
                    explorerBar.UseLargeGroupHeaderImagesResolved == false)
                    imageHeightNeeded = explorerBar.GroupHeaderImageSize.Height + explorerBar.Metrics.Header.ImagePaddingVertTotal;
            }

            int height = Math.Max(textHeightNeeded, imageHeightNeeded);

            int headerButtonStyleBorderWidth   = 0;
            int headerButtonStyleBorderTop     = 0;
            int headerButtonStyleBorderBottom  = 0;

            // Only Check to see if the headerbuttonStyle has borders, otherwise come with border defaults.
            if (!explorerBar.IsViewStyleExplorerBar || !explorerBar.ThemesActive)
            {
                UIElementBorderWidths headerButtonStyleBorders = DrawUtility.CalculateButtonBorderWidths(group.SettingsResolved.HeaderButtonStyle,
                                                                                                            UIElementButtonState.Normal);

                headerButtonStyleBorderTop    = headerButtonStyleBorders.Top;
                headerButtonStyleBorderBottom = headerButtonStyleBorders.Bottom;

                headerButtonStyleBorderWidth = headerButtonStyleBorders.Top + headerButtonStyleBorders.Bottom;
            }
            // include borders
            if (this.explorerBar.IsExplorerBarStyle)
            {
                // The expand button plus its padding sets a minimum height; text plus borders can
                // only raise it.
                int heightCandidate = this.ExpandButtonSize.Height + this.ExpandButtonPadding.Top + this.ExpandButtonPadding.Bottom;

                // Button-style borders replace the header border thickness rather than adding to
                // it.
                if (headerButtonStyleBorderTop > 0 || headerButtonStyleBorderBottom > 0)
                    heightCandidate += headerButtonStyleBorderTop + headerButtonStyleBorderBottom;
                else
                    heightCandidate += this.BorderThickness.Top + this.BorderThickness.Bottom;

                // Example with themes off: text 15+6+border 2 = 23 against 19+2+2+2 = 25 gives 25.
                height = Math.Max(height + headerButtonStyleBorderWidth, heightCandidate);
            }
            else				
                height += headerButtonStyleBorderWidth;
            
            // The touch adjustment runs last so it scales the finished height, borders included.
            height = explorerBar.AdjustForTouchMode(height, false, 0);

            return height;
        }
        #endregion //GetHeight

        #region ResetCachedMetrics

        /// <summary>
        /// Clears out cached metrics for the explorer bar header
        /// </summary>
        internal void ResetCachedMetrics()
        {
            // hold off on creating padding and size metrics until requested by the caller
            this.imagePadding                   = null;
            // The fields are set to null so each getter rebuilds its value lazily.
            this.textPadding                    = null;
            this.paddingBetweenTextAndImage     = null;
            this.focusRectPadding               = null;
            this.textPaddingNavigationPaneHeader= null;
            this.expandButtonSize               = System.Drawing.Size.Empty;
            this.expandButtonPadding            = null;
            this.borderThickness                = null;

            // Group header heights cached elsewhere rest on these values, so they are marked dirty
            // as well.
            this.explorerBar.Groups.DirtyCachedHeaderHeights();
        }

        #endregion //ResetCachedMetrics

        #endregion // Public Methods

        #region Private/Internal Members

        private UltraExplorerBar explorerBar;
        private Padding focusRectPadding;
        private Padding imagePadding;
        private Padding textPadding;
        private Padding paddingBetweenTextAndImage;
        private Padding expandButtonPadding;
        private Padding textPaddingNavigationPaneHeader;
        private Padding borderThickness;
        private Padding expandButtonPaddingZero			= new Padding(0, 0, 0, 0);
        private System.Drawing.Size expandButtonSize	= System.Drawing.Size.Empty;
        private System.Drawing.Size expandButtonSizeZero= new System.Drawing.Size(0, 0);
        private Padding borderThicknessZero				= new Padding(0, 0, 0, 0);

		#endregion Private/Internal Members
	}

		#endregion // HeaderMetrics
}
