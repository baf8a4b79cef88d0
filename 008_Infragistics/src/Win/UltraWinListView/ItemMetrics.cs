/*
 * Supplies per-view default sizes and measures item, sub-item and column dimensions for the list
 * view's layouts. Three values are computed lazily and cached until DirtyCache or
 * DirtyLargestItemWidthList resets them to -1: the item text height, the sub-item text height, and
 * the widest visible item text in List view. They come from resolved appearances, editor sizes and
 * graphics measurement. The list row height, the list column width and the iconic column and row
 * defaults combine these cached values with the image size and padding, the check box glyph size,
 * spacing and border widths. Several measurements set the control's IgnoreTouchMode temporarily
 * and put the previous value back afterwards.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.AppStyling;
using DrawUtility = Infragistics.Win.DrawUtility;

namespace Infragistics.Win.UltraWinListView
{
    internal class ItemMetrics
    {
        #region Fields

        /// <summary>
        /// Per-view default image sizes returned by DefaultImageSize. Thumbnails shares the Tiles
        /// size and Details shares the List size.
        /// </summary>
        internal static readonly System.Drawing.Size defaultImageSizeIcons = new System.Drawing.Size(32, 32);
        internal static readonly System.Drawing.Size defaultImageSizeTiles = new System.Drawing.Size(48, 48);
        internal static readonly System.Drawing.Size defaultImageSizeThumbnails = defaultImageSizeTiles;
        internal static readonly System.Drawing.Size defaultImageSizeList = new System.Drawing.Size(16, 16);
        internal static readonly System.Drawing.Size defaultImageSizeDetails = defaultImageSizeList;

        /// <summary>
        /// Per-view default spacing returned by DefaultSpacing. Details shares the List value.
        /// </summary>
        internal static readonly System.Drawing.Size defaultSpacingIcons = new System.Drawing.Size(3, 6);
        internal static readonly System.Drawing.Size defaultSpacingTiles = new System.Drawing.Size(6, 12);
        internal static readonly System.Drawing.Size defaultSpacingThumbnails = new System.Drawing.Size(11, 10);
        internal static readonly System.Drawing.Size defaultSpacingList = new System.Drawing.Size(0, 2);
        internal static readonly System.Drawing.Size defaultSpacingDetails = defaultSpacingList;

        /// <summary>
        /// Added after the image width is multiplied in GetDefaultIconicColumnWidth: by two for
        /// Icons and Thumbnails, by four for Tiles.
        /// </summary>
        internal static readonly int additionalColumnWidthIcons = 8;
        internal static readonly int additionalColumnWidthTiles = 8;
        internal static readonly int additionalColumnWidthThumbnails = 4;

        /// <summary>
        /// Gap between image and text in iconic layouts. It is subtracted from the space left for
        /// text, and it is added to the row height when the text sits above or below the image.
        /// </summary>
        internal static readonly int spaceBetweenTextAndImageIconic = 3;

        internal static readonly int borderWidthThumbnailsNonSelected = 1;
        internal static readonly int borderWidthThumbnailsSelected = 3;

        /// <summary>
        /// Added to both the top and the bottom of a list row in GetItemHeightList.
        /// </summary>
        internal static readonly int itemHeightPaddingList = 1;
        /// <summary>
        /// Added on each side of the check box glyph, both for list row height and for list column
        /// width.
        /// </summary>
        internal static readonly System.Drawing.Size checkBoxPadding = new System.Drawing.Size(1, 1);

        /// <summary>
        /// Only Height is read: it is doubled for each text line when GetDefaultIconicRowHeight
        /// pads the text area.
        /// </summary>
        internal static readonly System.Drawing.Size textAreaPaddingIconic = new System.Drawing.Size(1, 1);

        internal static readonly int minimumTextWidth = 4;
        /// <summary>
        /// Extra column width for Thumbnails view when its text sits left or right of the image.
        /// </summary>
        internal static readonly int additionalTextWidthThumbnails = 32;

        private UltraListView listView;
        /// <summary>
        /// Widest visible item text width in List view; -1 means it has not been measured.
        /// </summary>
        private int largestItemWidthList = -1;
        private int itemTextHeight;
        private int subItemTextHeight;

        #endregion // Fields

        #region Constructor

        internal ItemMetrics(UltraListView listView)
        {
            this.listView = listView;
        }

        #endregion // Constructor

        #region Properties

        public System.Drawing.Size DefaultImageSize
        {
            get
            {
                // Details and List map to 16x16 and Thumbnails and Tiles to 48x48. Any view value
                // not listed returns Size.Empty.
                switch (this.listView.View)
                {
                    case UltraListViewStyle.Details:
                        return ItemMetrics.defaultImageSizeDetails;
                    case UltraListViewStyle.Icons:
                        return ItemMetrics.defaultImageSizeIcons;
                    case UltraListViewStyle.List:
                        return ItemMetrics.defaultImageSizeList;
                    case UltraListViewStyle.Thumbnails:
                        return ItemMetrics.defaultImageSizeThumbnails;
                    case UltraListViewStyle.Tiles:
                        return ItemMetrics.defaultImageSizeTiles;
                    default:
                        return System.Drawing.Size.Empty;
                }
            }
        }

        public System.Drawing.Size DefaultSpacing
        {
            get
            {
                switch (this.listView.View)
                {
                    case UltraListViewStyle.Details:
                        return ItemMetrics.defaultSpacingDetails;
                    case UltraListViewStyle.Icons:
                        return ItemMetrics.defaultSpacingIcons;
                    case UltraListViewStyle.List:
                        return ItemMetrics.defaultSpacingList;
                    case UltraListViewStyle.Thumbnails:
                        return ItemMetrics.defaultSpacingThumbnails;
                    case UltraListViewStyle.Tiles:
                        return ItemMetrics.defaultSpacingTiles;
                    default:
                        return System.Drawing.Size.Empty;
                }
            }
        }

        public int ItemHeightList
        {
            get
            {
                return this.GetItemHeightList( true );			
            }
        }

        /// <summary>
        /// Example: a 16 pixel image, 15 pixel text and a 13 pixel check box glyph (13 + 2 * 1 = 15
        /// with padding) give max 16, then 16 + 2 = 18. With FullRowSelect and 1 pixel top and
        /// bottom borders the result is 20, minus the overlap when reduceForOverlap is true.
        /// </summary>
        public int GetItemHeightList( bool reduceForOverlap)
        {
            ItemSettingsResolved settings = this.listView.ItemSettingsResolved;

            int itemHeight = settings.ImageSize.Height;

            int heightText = this.ItemTextHeight;

            int maxHeight = Math.Max( heightText, itemHeight );

            // Calculate check box height
            Infragistics.Win.IUltraControlElement ele = this.listView;
            Infragistics.Win.ControlUIElementBase cueb = ele != null ? ele.MainUIElement : null;

            System.Drawing.Size glyphSize = Infragistics.Win.UIElementDrawParams.GetGlyphSize( Infragistics.Win.GlyphType.CheckBox, null, null, cueb );
            // The glyph size passes through the control's touch-mode adjustment before padding, so
            // the row height follows the check box size that is actually shown.
            glyphSize = this.listView.AdjustForTouchMode( glyphSize );

            System.Drawing.Size checkBoxPadding = ItemMetrics.checkBoxPadding;
            System.Drawing.Size checkBoxBounds = new System.Drawing.Size( glyphSize.Width + checkBoxPadding.Width * 2,
                                                                          glyphSize.Height + checkBoxPadding.Height * 2 );

            maxHeight = Math.Max( maxHeight, checkBoxBounds.Height );

            maxHeight += ItemMetrics.itemHeightPaddingList * 2;

            // When FullRowSelect is true, account for the item borders and the overlap between adjacent items.
            if ( settings.FullRowSelect )
            {
                UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths( settings.BorderStyle );

                maxHeight += widths.Top + widths.Bottom;

                // When reduceForOverlap is true, the shared border between adjacent rows is
                // subtracted. ItemHeightList passes true; passing false gives the height with both
                // borders counted in full.
                if ( reduceForOverlap )                
                    maxHeight -= this.listView.Metrics.ItemBorderOverlap;
            }

            return maxHeight;
        }

        public int ItemTextHeight
        {
            get
            {
                // Measures lazily: 0 on a new instance and -1 after DirtyCache both force a new
                // measurement.
                if ( this.itemTextHeight <= 0 )
                {
                    
                    AppearanceData appearance = new AppearanceData();
                    AppearancePropFlags requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.FontSizeDelta;

                    this.listView.ItemSettingsResolved.AppearanceManager.ResolveGeneralItemAppearance( null, ref appearance, ref requestedProps, true, ItemAppearanceResolutionContext.TextArea );

                    // The font is forced to bold before measuring, so the height is never taken
                    // from a non-bold font.
                    appearance.FontData.Bold = DefaultableBoolean.True;

                    System.Drawing.Font tempFont = null;
                    System.Drawing.Font font = this.listView.Font;

                    if (appearance.HasFontData)
                    {
                        tempFont = appearance.CreateFont(font);

                        if (tempFont != null)
                            font = tempFont;
                    }

                    int heightFromFont = (int)Math.Ceiling((double)font.Height);
                    int heightFromEditor = 0;

                    // update the item text height
                    //
                    EmbeddableEditorBase editor = this.listView.ItemSettingsResolved.Editor;

                    // The editor needs an item to measure. The first item is used when one exists;
                    // otherwise a temporary item is created and disposed once the measurement is
                    // taken.
                    UltraListViewItem dummyItem =
                        this.listView.Items.Count > 0
                        ? this.listView.Items[0]
                        : new UltraListViewItem( "Wj", null );

                    // Touch mode is switched off for the editor measurement. The finally block
                    // puts the previous value back even if GetSize throws.
                    bool oldIgnoreTouchMode = this.listView.IgnoreTouchMode;
                    this.listView.IgnoreTouchMode = true;
                    try
                    {
                        System.Drawing.Size size = editor.GetSize( this.listView.ItemSettings.EditorOwner, dummyItem, true, true, false );

                        heightFromEditor = size.Height;
                    }
                    finally
                    {
                        this.listView.IgnoreTouchMode = oldIgnoreTouchMode;
                    }

                    // The taller of the font height and the editor's height is cached.
                    this.itemTextHeight = Math.Max( heightFromFont, heightFromEditor );

                    if ( this.listView.Items.Count == 0 )
                    {
                        dummyItem.Dispose();
                        dummyItem = null;
                    }

                    if ( tempFont != null )
                        tempFont.Dispose();
                }

                return this.itemTextHeight;
            }
        }

        public int SubItemTextHeight
        {
            get
            {
                // Recomputed when the cached value is 0 or -1, as with ItemTextHeight.
                if ( this.subItemTextHeight <= 0 )
                {
                    AppearanceData appearance = new AppearanceData();
                    AppearancePropFlags requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.FontSizeDelta;
                    this.listView.ItemSettingsResolved.AppearanceManager.ResolveGeneralSubItemAppearance( ref appearance, ref requestedProps, true );

                    // Bold and underline are both forced before measuring, so the height is never
                    // taken from a plain font.
                    appearance.FontData.Bold = DefaultableBoolean.True;
                    appearance.FontData.Underline = DefaultableBoolean.True;

                    System.Drawing.Font currentFont = null;

                    System.Drawing.Font font = this.listView.Font;

                    if ( appearance.HasFontData )
                    {
                        currentFont = appearance.CreateFont( font );

                        if ( currentFont != null )
                            font = currentFont;
                    }

                    int heightFromFont = ( int ) Math.Ceiling( ( double ) font.Height );
                    int heightFromAssumedGraphicsMeasurement = 0;

                    // A fixed sample string is measured with the control's Graphics, which is
                    // disposed at the end of the using block. Its rounded-up height competes with
                    // the font height.
                    using ( System.Drawing.Graphics g = this.listView.CreateGraphics() )
                    {
                        heightFromAssumedGraphicsMeasurement = System.Drawing.Size.Ceiling( DrawUtility.MeasureString( g, "Wj", font ) ).Height;
                    }

                    this.subItemTextHeight = Math.Max( heightFromFont, heightFromAssumedGraphicsMeasurement );

                    if ( currentFont != null )
                        currentFont.Dispose();

                    // The touch-mode adjustment is applied after taking the maximum, and the
                    // adjusted value is what gets cached.
                    this.subItemTextHeight = this.listView.AdjustForTouchMode( this.subItemTextHeight );
                }

                return this.subItemTextHeight;
            }
        }

        public int AutoColumnWidthList
        {
            get
            {
                // Only the widest text width is cached. The image, check box and padding terms
                // below are recomputed on every read.
                if ( this.largestItemWidthList < 0 )
                {
                    VisibleItemsCollection visibleItems = this.listView.VisibleItems;
                    int itemCount = visibleItems.Count;

                    for ( int i = 0; i < itemCount; i++ )
                    {
                        UltraListViewItem item = visibleItems[i];
                        System.Drawing.Size size = item.TextSizeList;

                        this.largestItemWidthList = Math.Max( this.largestItemWidthList, size.Width );
                    }
                }

                ItemSettingsResolved settings = this.listView.ItemSettingsResolved;

                System.Drawing.Size imageSize = settings.ImageSize;

                // If the image size is (0, 0)... don't include the padding
                // We do this because we don't want to change the layout
                // when the image size is empty
                //
                if ( !imageSize.IsEmpty )
                {
                    System.Drawing.Size imagePadding = settings.ImagePadding;
                    imageSize.Width += imagePadding.Width * 2;
                }

                // Calculate check box width
                //
                Infragistics.Win.IUltraControlElement ele = this.listView;

                Infragistics.Win.ControlUIElementBase cueb = ele != null ? ele.MainUIElement : null;

                System.Drawing.Size glyphSize = Infragistics.Win.UIElementDrawParams.GetGlyphSize( Infragistics.Win.GlyphType.CheckBox, null, null, cueb );
                glyphSize = this.listView.AdjustForTouchMode( glyphSize );

                // The check box adds width only when the List view's CheckBoxStyle is not None.
                int checkBoxWidth = this.listView.ViewSettingsList.CheckBoxStyle != CheckBoxStyle.None ? glyphSize.Width + checkBoxPadding.Width * 2 : 0;

                // Add padding between text and the ui right edge of the column.
                //
                int textPadding = 4;

                // Example: 80 pixels of text, a 16 pixel image with 2 pixel padding on each side
                // (20), a 13 pixel glyph padded to 15, and 4 pixels of text padding give 80 + 20 +
                // 15 + 4 = 119.
                int width = this.largestItemWidthList + imageSize.Width + checkBoxWidth + textPadding;


                return width;
            }
        }

        #endregion // Properties

        #region Methods

        public int GetDefaultIconicColumnWidth( bool includeSpacing )
        {
            UltraListViewStyle viewStyle = this.listView.View;

            // Details and List return 0 because the iconic column width does not apply to them.
            if ( viewStyle == UltraListViewStyle.Details ||
                 viewStyle == UltraListViewStyle.List )
                return 0;

            int minWidth = 0;

            System.Drawing.Size imageSize = this.listView.ItemSettingsResolved.ImageSize;

            // Example with default image sizes: Icons 32 * 2 + 8 = 72, Thumbnails 48 * 2 + 4 =
            // 100, Tiles 48 * 4 + 8 = 200.
            switch ( viewStyle )
            {
                case UltraListViewStyle.Icons:
                    minWidth = ( imageSize.Width * 2 + ItemMetrics.additionalColumnWidthIcons );
                    break;
                case UltraListViewStyle.Thumbnails:
                    minWidth = ( imageSize.Width * 2 + ItemMetrics.additionalColumnWidthThumbnails );
                    break;
                case UltraListViewStyle.Tiles:
                    minWidth = ( imageSize.Width * 4 + ItemMetrics.additionalColumnWidthTiles );
                    break;
            }

            if ( viewStyle == UltraListViewStyle.Thumbnails )
            {
                // If the text is aligned left or right, give the thumbnail's text more room than you would
                // if the text was aligned top or bottom.
                //
                TextAreaAlignment textAreaAlign = this.listView.ViewSettingsThumbnails.TextAreaAlignment;

                if ( textAreaAlign == TextAreaAlignment.Left || textAreaAlign == TextAreaAlignment.Right )
                    minWidth += ItemMetrics.additionalTextWidthThumbnails;
            }

            System.Drawing.Size spacing = includeSpacing
                                            ? this.listView.ItemSettingsResolved.Spacing
                                            : System.Drawing.Size.Empty;

            // Spacing is counted on both sides. For example, Icons at 72 with a spacing width of 3
            // gives 72 + 6 = 78. When includeSpacing is false, Size.Empty adds nothing.
            return minWidth + ( spacing.Width * 2 );
        }

        public int GetDefaultIconicRowHeight( bool includeSpacing )
        {
            UltraListViewStyle viewStyle = this.listView.View;

            // Details and List return 0, as in GetDefaultIconicColumnWidth.
            if ( viewStyle == UltraListViewStyle.Details ||
                 viewStyle == UltraListViewStyle.List )
                return 0;

            ItemSettingsResolved itemSettings = this.listView.ItemSettingsResolved;

            System.Drawing.Size imageSize = itemSettings.ImageSize;

            // Will the text be to the side of the image or above / below the image?
            //
            TextAreaAlignment textAreaAlign = this.listView.ItemSettingsResolved.TextAreaAlignment;

            bool textAboveOrBelowImage = textAreaAlign == TextAreaAlignment.Top ||
                                         textAreaAlign == TextAreaAlignment.Bottom;

            int maxLines = itemSettings.MaxLines;

            // Every allowed line is reserved at the bold item text height, whether or not the text
            // fills it.
            int textHeight = this.ItemTextHeight * maxLines;

            // Only Tiles reserves sub-item lines: one sub-item text height for each visible
            // column.
            int subItemColumnCount = viewStyle == UltraListViewStyle.Tiles ? this.SubItemTextHeight * this.listView.VisibleColumns.Count : 0;

            textHeight += subItemColumnCount;

            // For up to two lines of text, adjust the text height for touch mode. Disable the dropdown
            // button by passing false and don't limit the max dropdown button width by passing 0.
            //
            if ( maxLines <= 2 )
                textHeight = this.listView.AdjustForTouchMode( textHeight, false, 0 );

            // We also need to double the text padding for each line of text and 
            // add padding for the text area rect to match what we do when displaying the text
            //
            int textPaddingHeight = maxLines * ( ItemMetrics.textAreaPaddingIconic.Height * 2 ) + 1;

            // Example: MaxLines 2 and a 15 pixel item text height give 30 in Icons view. The
            // padding is 2 * (1 * 2) + 1 = 5, so the text height becomes 35, ignoring any touch
            // adjustment.
            textHeight += textPaddingHeight;

            System.Drawing.Size imagePadding = itemSettings.ImagePadding;

            imageSize.Width += imagePadding.Width * 2;
            imageSize.Height += imagePadding.Height * 2;

            // If there is text above or below the image, the minimum height starts off as the sum
            // of the image height and the text height. Otherwise, it is the max of the image height
            // and the text height.
            //
            int minHeight = textAboveOrBelowImage
                           ? imageSize.Height + ItemMetrics.spaceBetweenTextAndImageIconic + textHeight
                           : Math.Max( textHeight, imageSize.Height );

            System.Drawing.Size spacing = includeSpacing
                                            ? this.listView.ItemSettingsResolved.Spacing
                                            : System.Drawing.Size.Empty;

            // Example, continued: a 32 pixel image with 2 pixels of padding on each side is 36
            // high. With text at the bottom this gives 36 + 3 + 35 = 74, and a spacing height of 6
            // makes 74 + 12 = 86.
            return minHeight + ( spacing.Height * 2 );
        }

        internal System.Drawing.Size GetItemIconicTextSize( UltraListViewItem item )
        {
            // Uses the item's current edit state. The overload below lets a caller ask for either
            // state.
            return this.GetItemIconicTextSize( item, item.IsInEditMode );
        }

        internal System.Drawing.Size GetItemIconicTextSize( UltraListViewItem item, bool isInEditMode )
        {
            // Returns Size.Empty outside the iconic views.
            if ( !this.listView.IsViewIconic )
                return System.Drawing.Size.Empty;

            ItemSettingsResolved itemSettings = this.listView.ItemSettingsResolved;

            // The available text area starts as the full iconic item size. The padded image and
            // the text gap are then taken out of its height or width, depending on where the text
            // sits.
            System.Drawing.Size itemSize = itemSettings.GetItemSizeIconic( true );

            System.Drawing.Rectangle itemBounds = new System.Drawing.Rectangle( System.Drawing.Point.Empty, itemSize );

            System.Drawing.Size imageSize = itemSettings.ImageSize;

            System.Drawing.Size imagePadding = itemSettings.ImagePadding;

            imageSize.Width += imagePadding.Width * 2;

            imageSize.Height += imagePadding.Height * 2;

            TextAreaAlignment textAreaAlign = this.listView.ItemSettingsResolved.TextAreaAlignment;

            if ( textAreaAlign == TextAreaAlignment.Top || textAreaAlign == TextAreaAlignment.Bottom )
            {
                // The text is above or below the image, so remove the image height from the available area.
                itemBounds.Height -= imageSize.Height;

                itemBounds.Height -= ItemMetrics.spaceBetweenTextAndImageIconic;
            }
            else
            {
                // The text is beside the image, so remove the image width from the available area.
                itemBounds.Width -= imageSize.Width;

                itemBounds.Width -= ItemMetrics.spaceBetweenTextAndImageIconic;
            }

            // The editor measures the text as read-only whenever the item cannot be edited.
            bool editorReadOnly = !itemSettings.CanEditItem( item, true );

            bool wasTouchEnabled = this.listView.IgnoreTouchMode;
            // Touch mode is ignored for multi-line text. Single-line text in edit mode is adjusted
            // for touch separately below.
            if ( itemSettings.MaxLines >= 2 )
                this.listView.IgnoreTouchMode = true;
            // In edit mode the whole available area is the starting size and is trimmed below.
            // Otherwise the editor measures the text wrapped to the available width.
            System.Drawing.Size resolvedTextSize = isInEditMode
                ? itemBounds.Size
                : itemSettings.Editor.GetSize( this.listView.ItemSettings.EditorOwner, item, editorReadOnly, true, false, itemBounds.Width, 0 );

            if ( isInEditMode )
            {
                // NOTE: For icon and thumbnail view, the text area looks like this while the item is in edit mode:
                //
                // ***************************************
                // *                 *                   *
                // *                 * TEXT EDITOR       *
                // *     IMAGE       * TEXT EDITOR       *
                // *                 * TEXT EDITOR       *
                // *                 *                   *
                // *                 *                   *
                // *                 *  Regular text,    *
                // *                 *  though it won't  *
                // *                 *  show up because  *
                // *                 *  the editor is    *
                // *                 *  in edit mode.    *
                // ***************************************
                //
                // We don't use the sizes of the regular text, just the editor.  We do this so that when
                // we lay out the text area the text will be in the exact position for the editor.
                // This lines up the text area for edit mode and normal mode so that we err on the side of
                // saving space so that we don't cover the image with the edit control.
                //
                int maxLines = itemSettings.MaxLines;

                this.listView.IgnoreTouchMode = true;
                System.Drawing.Size lineHeightTextSize =
                    itemSettings.Editor.GetSize( this.listView.ItemSettings.EditorOwner, item, editorReadOnly,
                                                 true, false, 0, 0 );

                // Example: MaxLines 2 and an 18 pixel line give 36; with 50 pixels available the
                // height becomes 36. The solid border widths are then added around the edit area.
                resolvedTextSize.Height = Math.Min( maxLines * lineHeightTextSize.Height, resolvedTextSize.Height );

                UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths( UIElementBorderStyle.Solid );

                resolvedTextSize.Height += widths.Top + widths.Bottom;

                if ( maxLines < 2 )
                    resolvedTextSize.Height = this.listView.AdjustForTouchMode( resolvedTextSize.Height, false, 0 );
            }

            // Puts back the IgnoreTouchMode value read before measuring.
            this.listView.IgnoreTouchMode = wasTouchEnabled;

            // Don't let the size exceed the maximum allowed item size.
            //
            resolvedTextSize.Width = Math.Min( resolvedTextSize.Width, itemBounds.Width );
            // Both dimensions are clamped to what is left of the item after the image. Text is
            // never reported larger than that space.
            resolvedTextSize.Height = Math.Min( resolvedTextSize.Height, itemBounds.Height );

            return resolvedTextSize;
        }

        internal System.Drawing.Size GetSubItemIconicTextSize( UltraListViewItem item, UltraListViewSubItemColumn subItemColumn )
        {
            // Only Tiles view shows sub-item text; every other view gets Size.Empty.
            if ( this.listView.View != UltraListViewStyle.Tiles )
                return System.Drawing.Size.Empty;

            ItemSettingsResolved itemSettings = this.listView.ItemSettingsResolved;

            System.Drawing.Size itemSize = itemSettings.GetItemSizeIconic( true );

            System.Drawing.Rectangle itemBounds = new System.Drawing.Rectangle( System.Drawing.Point.Empty, itemSize );

            System.Drawing.Size imageSize = itemSettings.ImageSize;

            TextAreaAlignment textAreaAlign = this.listView.ItemSettingsResolved.TextAreaAlignment;

            // Top, Bottom and None keep the full width. Any other alignment takes the image width
            // and the text gap off the available width.
            switch ( textAreaAlign )
            {
                case TextAreaAlignment.Top:
                case TextAreaAlignment.Bottom:
                case TextAreaAlignment.None:
                    break;
                default:
                    // The text is beside the image, so remove the image width from the available area.
                    itemBounds.Width -= imageSize.Width;

                    itemBounds.Width -= ItemMetrics.spaceBetweenTextAndImageIconic;

                    break;
            }

            // The sub item has no text if it has no value and no NullText.
            //
            bool hasNoText = item.GetSubItemValue( subItemColumn ) == null && subItemColumn.SettingsResolved.NullText.Length == 0;

            // Sub-items are always measured as read-only. A missing value with empty NullText
            // measures as Size.Empty.
            System.Drawing.Size resolvedTextSize = hasNoText ? System.Drawing.Size.Empty : subItemColumn.SettingsResolved.Editor.GetSize( subItemColumn.EditorOwner, item, true, true, false );

            // Don't let the size exceed the maximum allowed item size.
            //
            resolvedTextSize.Width = Math.Min( resolvedTextSize.Width, itemBounds.Width );

            // If we can't show any text, we don't want to reserve space for it
            //
            if ( resolvedTextSize.Width == 0 || resolvedTextSize.Height == 0 )
                return System.Drawing.Size.Empty;

            // A zero width or zero height returns Size.Empty above, so no space is reserved for
            // text that cannot be shown.
            return new System.Drawing.Size( resolvedTextSize.Width, resolvedTextSize.Height );
        }

        /// <summary>
        /// Resets both text heights and the widest list width to -1. The next read of each property
        /// measures again.
        /// </summary>
        public void DirtyCache()
        {
            this.itemTextHeight = -1;
            this.subItemTextHeight = -1;

            this.DirtyLargestItemWidthList();
        }

        /// <summary>
        /// Only the widest list width is reset. The text heights stay cached, for callers whose
        /// change affects item widths but not fonts.
        /// </summary>
        public void DirtyLargestItemWidthList()
        {
            this.largestItemWidthList = -1;
        }

        #endregion // Methods
    }
}
