using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
        #region Class ItemMetrics
    /// <summary>
    /// Utility class for retrieving explorer bar item metrics
    /// </summary>
    internal class ItemMetrics
    {
		/// <summary>
		/// These are shared static instances; Padding has no setters, so sharing them cannot leak
		/// changes.
		/// </summary>
		internal static readonly Padding ItemSmallImagePaddingFive = new Padding(5, 5, 5, 5);
		internal static readonly Padding ItemSmallImagePaddingThree = new Padding(3, 3, 3, 3);
		internal static readonly Padding ItemSmallImagePaddingTwo = new Padding(2, 2, 2, 2);

		private static readonly int DEFAULT_SEPARATOR_HEIGHT = 5;

        #region Constructor

        /// <summary>
        /// Constructor. 
        /// </summary>
        internal ItemMetrics(UltraExplorerBar explorerBar)
        {
            this.explorerBar = explorerBar;
        }

        #endregion // Constructor

        #region Public Properties

        #region ImagePaddingLarge

        /// <summary>
        /// Returns the padding to use around large item images.
        /// </summary>
        internal Padding ImagePaddingLarge
        {
            get
            {
                if (this.imagePaddingLarge == null)
                {
                    this.imagePaddingLarge = new Padding(2, 2, 2, 2);
                }

                return this.imagePaddingLarge;
            }
        }

        #endregion // ImagePaddingLarge 

        #region ImagePaddingLargeVertTotal

        /// <summary>
        /// Gets the total combined vertical padding amounts for large item images.
        /// </summary>
        internal int ImagePaddingLargeVertTotal
        {
            get
            {
                return this.ImagePaddingLarge.Top + this.ImagePaddingLarge.Bottom;
            }
        }

        #endregion // ImagePaddingLargeVertTotal 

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
                    this.paddingBetweenTextAndImage = new Padding(0, 2, 0, 2);
                }

                return this.paddingBetweenTextAndImage;
            }
        }

        #endregion // PaddingBetweenTextAndImage 

        #region TextPadding

        /// <summary>
        /// Returns the padding to use for item text.
        /// </summary>
        internal Padding TextPadding
        {
            get
            {
                if (this.textPadding == null)
                {
                    if (this.explorerBar.IsViewStyleExplorerBar)
                        this.textPadding = new Padding(2, 1, 2, 1);
                    else
                        this.textPadding = new Padding(3, 1, 3, 1);
                }

                return this.textPadding;
            }
        }

        #endregion // TextPadding 

        #region TextPaddingHorzTotal

        /// <summary>
        /// Gets the total combined horizontal padding amounts for the item text.
        /// </summary>
        internal int TextPaddingHorzTotal
        {
            get
            {
                return this.TextPadding.Left + this.TextPadding.Right;
            }
        }

        #endregion // TextPaddingHorzTotal 

        #region TextPaddingVertTotal

        /// <summary>
        /// Gets the total combined vertical padding amounts for the item text.
        /// </summary>
        internal int TextPaddingVertTotal
        {
            get
            {
                return this.TextPadding.Top + this.TextPadding.Bottom;
            }
        }

        #endregion // TextPaddingVertTotal 

        #endregion // Public Properties

        #region Public Methods

        // Determines the size of the item editor.
        internal static Size GetEditorSize(UltraExplorerBarItem item, int maxTextWidth)
        {
            UltraExplorerBar control = item.ExplorerBar;
            // The flag lives on the control and is shared, so it is restored in finally even if
            // GetSize throws.
            bool  orgValue = control.IgnoreTouchMode;

            // If the MaxLines is 1 or 2, then we disable the touch mode modification to the font.
            if (item.SettingsResolved.MaxLines <= 2)
                control.IgnoreTouchMode = true;

            try
            {
                Size size = item.SettingsResolved.Editor.GetSize(
                    control.EditorOwner,
                    item,
                    false,
                    true,
                    false,
                    maxTextWidth);

                return size;
            }
            finally
            {
                control.IgnoreTouchMode = orgValue;
            }
        }

        #region GetHeight

        /// <summary>
        /// Returns the height of an explorer bar item based on the view style for the control, the item's style
        /// and appearance information
        /// </summary>
        internal int GetHeight(UltraExplorerBarItem item)
        {
            if (item == null)
                throw new ArgumentException(Infragistics.Shared.SR.GetString("LE_V2_Exception_23"));

            // Holds the default height for separator item types displayed in the NavBar.
            if (item.SettingsResolved.Style == ItemStyle.Separator &&
                item.SettingsResolved.SeparatorStyle == SeparatorStyle.Horizontal)
                return DEFAULT_SEPARATOR_HEIGHT;

            // The binding scenario was provinding invalid item resolved-settings.
            // So try to check for the case and return nothing instead of throwing excep

            UltraExplorerBar explorerBar = item.ExplorerBar;
            if (explorerBar == null ||
                null == item.Group)
                return 0;

            // Obtain the width available for the item's text string.
            // We need to use the ItemAreaWidth for measuring because if the buttons are hidden, 
            // the text would wrap to the next line in NavigationPane mode
            int width = item.Group.ItemAreaWidth;

            if (explorerBar == null)
                return 0;

            if (item.VisibleResolved == false)
                return 0;

            Padding imagePadding = this.GetImagePadding(item);

            // Control container groups host a control in place of items, so items have no height.
            if (item.Group.SettingsResolved.Style == GroupStyle.ControlContainer)
            {
                return 0;
            }

            // Image-only styles size from the image and its padding; text is ignored.
            if (item.Group.SettingsResolved.Style == GroupStyle.LargeImages)
            {
                return item.ImageSize.Height + imagePadding.Top + imagePadding.Bottom;
            }

            if (item.Group.SettingsResolved.Style == GroupStyle.SmallImages)
            {
                return item.ImageSize.Height + imagePadding.Top + imagePadding.Bottom;
            }

            int textHeight = 0;
            int imageHeight = 0;
            AppearanceData appData = new AppearanceData();
            // This mask differs from the one used for headers; it must include at least the image.
            AppearancePropFlags propFlags = (AppearancePropFlags)65011976;

            item.ResolveAppearance(ref appData, ref propFlags);

            // Get the height of the text
            Size editorSize = GetEditorSize(item, width);
            textHeight = editorSize.Height;

            Padding textPadding = explorerBar.Metrics.Item.GetTextPadding(item);
            textHeight += textPadding.Top + textPadding.Bottom;

            // Reserved or default image space counts even when no image is set, so rows in a group
            // line up.
            if (appData.Image != null ||
                item.SettingsResolved.UseDefaultImage ||
                item.SettingsResolved.ReserveImageSpace)
            {
                imageHeight = item.ImageSize.Height;

                if (item.IsDisplayingLargeImages == true)
                    imageHeight += this.ImagePaddingLargeVertTotal;
                else
                    imageHeight += imagePadding.Top + imagePadding.Bottom;
            }

            UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths(item.SettingsResolved.GetHotTrackBorderStyle(true),
                                                System.Windows.Forms.Border3DSide.All);

            int totalBorderHeight = borders.Top + borders.Bottom;

            int height = 0;
            // Side-by-side styles take the taller of image and text; text-below stacks them and
            // adds the gap.
            if (item.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithText ||
                item.Group.SettingsResolved.Style == GroupStyle.SmallImagesWithText)
            {
                height = Math.Max(imageHeight, textHeight) + totalBorderHeight;
            }
            else if (item.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow)
            {
                Padding paddingBetweenTextAndImage = this.PaddingBetweenTextAndImage;
                height = imageHeight + textHeight + totalBorderHeight + paddingBetweenTextAndImage.Bottom;
            }

            // Since the item text may wrap to new lines, we always need to calculate the height with 
            // getting the editor size using the available text width
            {
                // This always runs, so every style is at least as tall as the wrapped text plus
                // borders. Other styles fall through here with height 0.
                int widthAvailableForItemText = UltraExplorerBarUtility.GetWidthAvailableForItemText(item, ref appData);
                Size editorSizeLarger = GetEditorSize(item, widthAvailableForItemText);


                // Four extra pixels pair with the four taken off header width; they add slack for
                // wrapped text.
                int textHeightLarger = editorSizeLarger.Height + 4;

                textHeightLarger += textPadding.Top + textPadding.Bottom;

                // Make sure we allow for any borders
                textHeightLarger += totalBorderHeight;

                height = Math.Max(height, textHeightLarger);
            }

            return height;
        }

        #endregion GetHeight

        #region GetImagePadding

        /// <summary>
        /// Returns the large image padding amount for the specified item. This takes into consideration the specific view style
        /// and the style of the item.
        /// </summary>
        internal Padding GetImagePadding(UltraExplorerBarItem item)
        {
            // A null item gets a fresh zero padding, not a cached one.
            if (item == null)
                return new Padding(0, 0, 0, 0);

            if (item.IsDisplayingLargeImages)
                return this.ImagePaddingLarge;

            return item.ImagePaddingSmall;
        }

        #endregion // GetImagePadding 

        #region GetTextPadding

        /// <summary>
        /// Returns the extra padding to add for item text. This takes into consideration the specific view style
        /// and the style of the item.
        /// </summary>
        internal Padding GetTextPadding(UltraExplorerBarItem item)
        {
            // Only labels in the Office 2003 view style get a custom text padding.
            if (item.IsLabel && item.ExplorerBar != null)
            {
                if (item.ExplorerBar.IsViewStyleOffice2003)
                    return new Padding(5, 3, 0, 3);
            }

            return this.TextPadding;
        }

        #endregion // GetTextPadding 

        #region GetDefaultIndentation


        internal int GetDefaultIndentation(UltraExplorerBarItem item)
        {
            if (null == item.ExplorerBar ||
                null == item.Group)
                return 0;

            // Default to not indenting things for non-outlook like styles.
            if (item.Group.SettingsResolved.Style != GroupStyle.LargeImagesWithText &&
                item.Group.SettingsResolved.Style != GroupStyle.SmallImagesWithText)
                return 0;

            // The indent of 10 applies only to Office 2003 navigation pane items that are neither
            // labels nor separators; listbar style always gets 1.
            if ( item.ExplorerBar.IsViewStyleOffice2003 &&
                item.ExplorerBar.IsOutlookNavigationPaneStyle)
			{
                if( !item.IsLabelStyle &&
                    !item.IsSeparatorStyle )        
                    return 10;
			}
			else if ( item.ExplorerBar.IsListbarStyle)
			{
				return 1;
			}
			return 0;
		}

		#endregion // GetDefaultIndentation

		#region ResetCachedMetrics

		/// <summary>
		/// Clears out cached metrics for the explorer bar item
		/// </summary>
		internal void ResetCachedMetrics()
		{
			// When resetting the item metrics, we need to fore the CachedItemImageSize to
			// also be calculated.
			if (this.explorerBar != null)
				explorerBar.ResetAllGroupImagePaddingSmall();

            // hold off on creating padding and size metrics until requested by the caller
            this.imagePaddingLarge              = null;
            this.textPadding                    = null;
            this.paddingBetweenTextAndImage     = null;
        }

		#endregion // ResetCachedMetrics

        #endregion // Public Methods

		#region Private/Internal Variables

		private UltraExplorerBar explorerBar;
		private Padding imagePaddingLarge;
		private Padding textPadding;
		private Padding paddingBetweenTextAndImage;

		#endregion // Private/Internal Variables
	}
        #endregion // ItemMetrics
}
