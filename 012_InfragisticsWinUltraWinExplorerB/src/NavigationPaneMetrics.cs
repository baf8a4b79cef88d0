using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// Utility class for retrieving explorer bar navigation pane metrics
    /// </summary>
    internal class NavigationPaneMetrics
    {
        private const int DEFAULT_SPLITTER_HEIGHT = 7;
        private UltraExplorerBar explorerBar;

        private int currentGroupAreaHeight = 0;
        private int navigationGroupHeaderAreaHeight = 0;
        private int navigationGroupHeaderCount = 0;
        private int navigationOverflowButtonCount = 0;
        private bool metricsDirty = true;
        
        #region Constructor

        /// <summary>
        /// Constructor. 
        /// </summary>
        internal NavigationPaneMetrics(UltraExplorerBar explorerBar)
        {
            this.explorerBar = explorerBar;
        }

        #endregion // Constructor

        #region Public Properties

        #region CurrentGroupAreaHeight

        /// <summary>
        /// Gets the height for the current group area, calculated and cached image resizing would make that value incorrect.
        /// </summary>
        internal int CurrentGroupAreaHeight
        {
            get
            {
                // Every cached count and height is read through VerifyMetrics, so a dirty flag set
                // by ResetCachedMetrics is honoured lazily.
                this.VerifyMetrics();

                return this.currentGroupAreaHeight;
            }
        }

        #endregion // CurrentGroupAreaHeight 

        #region NavigationGroupHeaderAreaHeight

        /// <summary>
        /// Returns the height for the navigation group header area, calculated and cached as image resizing would render this value incorrect.
        /// </summary>
        internal int NavigationGroupHeaderAreaHeight
        {
            get
            {
                this.VerifyMetrics();

                return this.navigationGroupHeaderAreaHeight;
            }
        }

        #endregion // NavigationGroupHeaderAreaHeight 

        #region NavigationGroupHeaderCount

        /// <summary>
        /// Returns the number of navigation group headers
        /// </summary>
        internal int NavigationGroupHeaderCount
        {
            get
            {
                this.VerifyMetrics();

                return this.navigationGroupHeaderCount;
            }
        }

        #endregion // NavigationGroupHeaderCount 

        #region NavigationOverflowButtonAreaHeight

        /// <summary>
        /// Returns the navigation overflow button area height, taking the button visibility into consideration.
        /// </summary>
        internal int NavigationOverflowButtonAreaHeight
        {
            get
            {
                if (!this.explorerBar.NavigationOverflowButtonAreaVisible)
                    return 0;

                // The Office 2000 view style adds 2 pixels of border.
                int osBorderSize = explorerBar.IsViewStyleOffice2000 ? 2 : 0;

                int height = osBorderSize + 
                             this.NavigationOverflowButtonPaddingVertTotal +
                             this.NavigationOverflowButtonImagePaddingVertTotal +
                             this.explorerBar.NavigationOverflowButtonImageSize.Height;

                // The touch adjustment applies after all the parts are summed.
                height = explorerBar.AdjustForTouchMode(height, false, 0);

                return height; 
            }
        }

        #endregion // NavigationOverflowButtonAreaHeight 

        #region NavigationOverflowButtonCount

        /// <summary>
        /// Returns the number of navigation overflow buttons
        /// </summary>
        internal int NavigationOverflowButtonCount
        {
            get
            {
                this.VerifyMetrics();

                return this.navigationOverflowButtonCount;
            }
        }

        #endregion // NavigationOverflowButtonCount 

        #region NavigationOverflowButtonPadding

        /// <summary>
        /// Gets the colored border offset of an navigation overflow button
        /// </summary>
        internal Padding NavigationOverflowButtonPadding
        {
            get
            {
                 if (this.navigationOverflowButtonPadding == null)
                {
                    if (explorerBar.IsViewStyleOffice2000)
                        this.navigationOverflowButtonPadding = new Padding(2, 4, 2, 4);
                    else
                        this.navigationOverflowButtonPadding = new Padding(2, 7, 2, 7);
                }

                return this.navigationOverflowButtonPadding;
            }
        }

        #endregion // NavigationOverflowButtonPadding 

        #region NavigationOverflowButtonPaddingHorzTotal

        /// <summary>
        /// Gets the total combined horizontal padding amounts for navigation overflow button padding.
        /// </summary>
        internal int NavigationOverflowButtonPaddingHorzTotal
        {
            get
            {
                return this.NavigationOverflowButtonPadding.Left + this.NavigationOverflowButtonPadding.Right;
            }
        }

        #endregion // NavigationOverflowButtonPaddingHorzTotal 

        #region NavigationOverflowButtonPaddingVertTotal

        /// <summary>
        /// Gets the total combined vertical padding amounts for navigation overflow button padding.
        /// </summary>
        internal int NavigationOverflowButtonPaddingVertTotal
        {
            get
            {
                return this.NavigationOverflowButtonPadding.Top + this.NavigationOverflowButtonPadding.Bottom;
            }
        }

        #endregion // NavigationOverflowButtonPaddingVertTotal 

        #region NavigationOverflowButtonImagePadding

        /// <summary>
        /// Gets the offset for navigation overflow button images within an navigation overflow button
        /// </summary>
        internal Padding NavigationOverflowButtonImagePadding
        {
            get
            {
                 if (this.navigationOverflowButtonImagePadding == null)
                {
                    if (explorerBar.IsViewStyleOffice2000 ||
                        explorerBar.IsViewStyleXP)
                        this.navigationOverflowButtonImagePadding = new Padding(2, 2, 2, 2);
                    else
						this.navigationOverflowButtonImagePadding = new Padding(0, 0, 0, 0);
                }

                return this.navigationOverflowButtonImagePadding;
            }
        }

        #endregion // NavigationOverflowButtonImagePadding 

        #region NavigationOverflowButtonImagePaddingHorzTotal

        /// <summary>
        /// Gets the total combined horizontal padding amounts for navigation overflow button image padding.
        /// </summary>
        internal int NavigationOverflowButtonImagePaddingHorzTotal
        {
            get
            {
                return this.NavigationOverflowButtonImagePadding.Left + this.NavigationOverflowButtonImagePadding.Right;
            }
        }

        #endregion // NavigationOverflowButtonImagePaddingHorzTotal 

        #region NavigationOverflowButtonImagePaddingVertTotal

        /// <summary>
        /// Gets the total combined vertical padding amounts for navigation overflow button image padding.
        /// </summary>
        internal int NavigationOverflowButtonImagePaddingVertTotal
        {
            get
            {
                return this.NavigationOverflowButtonImagePadding.Top + this.NavigationOverflowButtonImagePadding.Bottom;
            }
        }

        #endregion // NavigationOverflowButtonImagePaddingVertTotal 

        #region NavigationOverflowButtonWidth

        /// <summary>
        /// Gets the dimensions of a navigation overflow button
        /// </summary>
        internal int NavigationOverflowButtonWidth
        {
            get
            {
                int width = 0;

                if (null != this.explorerBar)
                {
                    // Button width tracks the large or small image list width plus both paddings,
                    // and is then adjusted for touch mode.
                    if (this.explorerBar.UseLargeNavigationOverflowButtonImages)
                    {
                        width = this.explorerBar.ImageSizeLarge.Width +
                                this.NavigationOverflowButtonPaddingHorzTotal +
                                this.NavigationOverflowButtonImagePaddingHorzTotal;
                    }
                    else
                    {
                        width = this.explorerBar.ImageSizeSmall.Width +
                                this.NavigationOverflowButtonPaddingHorzTotal +
                                this.NavigationOverflowButtonImagePaddingHorzTotal;
                    }

                    width = this.explorerBar.AdjustForTouchMode(width);
                }
                else
                    width = 0;

                return width;
            }
        }

        #endregion // NavigationOverflowButtonWidth 

        #region NavigationOverflowQuickCustomizeButtonPadding

        /// <summary>
        /// Gets the colored border offset of an navigation overflow customize button
        /// </summary>
        internal Padding NavigationOverflowQuickCustomizeButtonPadding
        {
            get
            {
                 if (this.navigationOverflowQuickCustomizeButtonPadding == null)
                {
                    if (explorerBar.IsViewStyleOffice2000)
                        this.navigationOverflowQuickCustomizeButtonPadding = new Padding(2, 4, 2, 4);
                    else
						this.navigationOverflowQuickCustomizeButtonPadding = new Padding(1, 7, 1, 7);
                }

                return this.navigationOverflowQuickCustomizeButtonPadding;
            }
        }

        #endregion // NavigationOverflowQuickCustomizeButtonPadding 
        
        #region NavigationOverflowQuickCustomizeButtonPaddingHorzTotal

        /// <summary>
        /// Gets the total combined horizontal padding amounts for navigation overflow customize button padding.
        /// </summary>
        internal int NavigationOverflowQuickCustomizeButtonPaddingHorzTotal
        {
            get
            {
                return this.NavigationOverflowQuickCustomizeButtonPadding.Left + this.NavigationOverflowQuickCustomizeButtonPadding.Right;
            }
        }

        #endregion // NavigationOverflowQuickCustomizeButtonPaddingHorzTotal 

        #region NavigationOverflowQuickCustomizeButtonPaddingVertTotal

        /// <summary>
        /// Gets the total combined vertical padding amounts for navigation overflow customize button padding.
        /// </summary>
        internal int NavigationOverflowQuickCustomizeButtonPaddingVertTotal
        {
            get
            {
                return this.NavigationOverflowQuickCustomizeButtonPadding.Top + this.NavigationOverflowQuickCustomizeButtonPadding.Bottom;
            }
        }

        #endregion // NavigationOverflowQuickCustomizeButtonPaddingVertTotal 

        #region NavigationQuickCustomizeButtonWidth

        /// <summary>
        /// Gets the dimensions of a navigation overflow customize button
        /// </summary>
        internal int NavigationQuickCustomizeButtonWidth
        {
            get
            {
                int width = this.explorerBar.NavigationOverflowQuickCustomizeImageResolved.Width +
                            this.NavigationOverflowQuickCustomizeButtonPaddingHorzTotal +
                            this.NavigationOverflowButtonImagePaddingHorzTotal;

                width = this.explorerBar.AdjustForTouchMode(width);

                return width;
            }
        }

        #endregion // NavigationQuickCustomizeButtonWidth 
        
        #region SplitterHeight

        /// <summary>
        /// Returns the height of the splitter
        /// </summary>
        internal int SplitterHeight
        {
            get
            {
                int height = DEFAULT_SPLITTER_HEIGHT;

                height = this.explorerBar.AdjustForTouchMode(height, false, 0);

                return height;
            }
        }

        #endregion // SplitterHeight 

        #endregion // Public Properties

        #region Public Methods

        #region ResetCachedMetrics

        /// <summary>
        /// Clears out cached metrics for the explorer bar navigation pane
        /// </summary>
        internal void ResetCachedMetrics()
        {
            // Only a flag is set; the recalculation is deferred to the next read.
            this.metricsDirty = true;
        }

        #endregion // ResetCachedMetrics 

        #endregion // Public Methods

        #region Private Methods
        
        #region VerifyMetrics

        /// <summary>
        /// Calculates new metrics if needed.
        /// </summary>
        private void VerifyMetrics()
        {
            // we can bail if the metrics are already valid but only if we are not verifying the
            // visible groups
            if (!this.metricsDirty && 
                !this.explorerBar.VisibleGroupsManager.IsVerifyingVisibleGroups)
                return;

            // The flag is cleared first, so properties read below that call VerifyMetrics do not
            // recurse.
            this.metricsDirty = false;

            this.currentGroupAreaHeight                 = 0;
            this.navigationGroupHeaderAreaHeight        = 0;
            this.navigationGroupHeaderCount             = 0;
            this.navigationOverflowButtonCount          = 0;
            // Paddings are cleared so view style changes are picked up when they are next read.
            this.navigationOverflowButtonPadding        = null;
            this.navigationOverflowButtonImagePadding   = null;
            this.navigationOverflowQuickCustomizeButtonPadding = null;

            Rectangle clientRect = UltraExplorerBarUtility.RectMinusMargins(this.explorerBar.UIElement.RectInsideBorders,
                                                                            this.explorerBar.MarginsResolved);

            int height = clientRect.Height;

            // subtract the splitter height
            height -= this.SplitterHeight;

            // get the real navigation overflow button area height
            int navOverflowHeight = this.NavigationOverflowButtonAreaHeight;

            // subtract the navigation overflow button area height
            height -= navOverflowHeight;

            // make sure there is enough vertical space for the current group area
            if (height <= this.explorerBar.NavigationCurrentGroupAreaMinHeight)
                height = this.explorerBar.NavigationCurrentGroupAreaMinHeight;

            int groupHeaderCount = 0;

            // A limit of -1 means no limit on group headers.
            if (this.explorerBar.NavigationMaxGroupHeaders == -1)
                groupHeaderCount = this.explorerBar.VisibleGroups.Count;
            else
                groupHeaderCount = Math.Min(this.explorerBar.NavigationMaxGroupHeaders,
                                            this.explorerBar.VisibleGroups.Count);

            //
            //	Get the height available for the head portion of the navigation pane. Visible top 
            //	group header header's are displayed to enable quick switching between views. If
            //  the total height needed to display the top visible group header's exceeds the 
            //  available viewport area, don't draw the group header.
            //

            for ( int i = 0; i < groupHeaderCount; i++ )
            {
                int headerHeight = this.explorerBar.Metrics.Header.GetHeight( this.explorerBar.VisibleGroups[i], clientRect.Width );

                // We need to adjust for the default spacing between headers in other
                // built-in view styles.
                //
                if (this.explorerBar.IsViewStyleExplorerBar)
                    headerHeight++;

                // A header is added only if the current group area then stays above its minimum.
                // Headers after the first that fails are dropped; the loop does not skip ahead to
                // smaller ones.
                if ( height - headerHeight <= this.explorerBar.NavigationCurrentGroupAreaMinHeight )
                    break;

                this.navigationGroupHeaderCount++;
                this.navigationGroupHeaderAreaHeight += headerHeight;
                height -= headerHeight;
            }

            // Whatever height the headers did not take goes to the current group area.
            this.currentGroupAreaHeight = height;

            //
            //	Get the height available for the button portion of the navigation pane. If there
            //	is sufficient space available, display as many navigation overflow buttons as possible.
            //

            int count = this.navigationGroupHeaderCount;

            // Groups whose headers did not fit become overflow buttons, as many as fit to the left
            // of the customize button.
            if (count < this.explorerBar.VisibleGroups.Count)
            {
                // get the effective width
                int effClientWidth = clientRect.Width;

                // account for the width of the quick customize button
                effClientWidth -= this.NavigationQuickCustomizeButtonWidth;

                int x = 0;

                for ( int i = count; i < this.explorerBar.VisibleGroups.Count; i++ )
                {
                    // Width is e.g. 100 - 18 = 82 for buttons 24 wide: three fit, using 72.
                    if (x + this.NavigationOverflowButtonWidth > effClientWidth)
                        break;

                    x += this.NavigationOverflowButtonWidth;

                    this.navigationOverflowButtonCount++;
                } 
            }
        }
        #endregion // VerifyMetrics 

        #endregion // Private Methods

        #region Private Vars

        private Padding navigationOverflowButtonPadding;
        private Padding navigationOverflowButtonImagePadding;
        private Padding navigationOverflowQuickCustomizeButtonPadding;

		#endregion Private Vars
	}
}
