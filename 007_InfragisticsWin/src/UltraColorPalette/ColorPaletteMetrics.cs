/*
 * Computes and caches the pixel sizes of the color palette control's layout parts for the
 * palette's current view style. Callers read sizes through properties; most of them call Verify
 * first, which recomputes the fields only when the version tracker is dirty. Verify dispatches to
 * one method per view style and then adds the control's border widths to the total. Dirty marks
 * this object and the grid palette's own metrics stale together, so the next verifying read
 * triggers a fresh pass. Some properties return a stored field without calling Verify, so they
 * reflect the last pass or the field's initial default.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraColorPalette
{
    /// <summary>
    /// Holds one set of sizes for one palette. Each per-style method overwrites only the fields its
    /// layout uses, so fields that a style skips keep their values from an earlier pass, or their
    /// defaults.
    /// </summary>
    internal class ColorPaletteMetrics
    {
        #region Constants

        /// <summary>
        /// Gap in pixels added between sections and at the edges in the layout sums below; changing
        /// it shifts every total that includes it.
        /// </summary>
        public const int Padding = 8;

        #endregion Constants

        #region Variables

        private UltraColorPalette colorPalette;

        private Size gridPaletteSize;
        /// <summary>
        /// No method here assigns this, so it keeps its 18x18 size.
        /// </summary>
        private Size continuousPaletteSelectorSize = new Size(18, 18);
        private Size continuousPaletteSize;
        private Size alphaTrackBarSize;
        private Size hueTrackBarSize;
        
		private Size colorComponentAreaSize;
		private Size hexColorEditorAreaSize;
		private Size colorPreviewAreaSize;
		
        private Size totalRequiredSize;
        private Size optionsButtonButtonSize;
        private Size colorGrabberSize;
        private Size swapButtonSize;
        private Size customPaletteSize;
        /// <summary>
        /// Records whether the cached sizes are stale. Verify returns early while it is clean and
        /// cleans it at the end of a pass.
        /// </summary>
        private VersionTracker versionTracker = new VersionTracker();

        /// <summary>
        /// Trackbar thickness used by the layouts: it is the width of vertical trackbars, the
        /// height of horizontal ones, and the space reserved when alpha is allowed.
        /// </summary>
        private int trackbarThickness = 18;
        /// <summary>
        /// Only returned by TrackBarTrackThickness; no size calculation here uses it.
        /// </summary>
        private int trackBarTrackThickness = 6;

        /// <summary>
        /// These are defaults until a Combined, ContinuousPalette or Compact pass replaces them
        /// with font measurements. GridPalette and Minimal passes leave them as they are.
        /// </summary>
        private Size colorComponentTextBoxSize = new Size(40, 19);
        private Size colorComponentLabelSize = new Size(20, 19);

        /// <summary>
        /// No method here changes these two, so they keep their initial sizes.
        /// </summary>
        private Size hexColorLabelSize = new Size(10, 19);
        private Size hexColorTextBoxSize = new Size(100, 19);

        #endregion Variables

        #region Constructor

        /// <summary>
        /// Only stores the owning palette, whose view style, font, images and Show/Allow flags
        /// drive every size; the sizes themselves are computed later by Verify.
        /// </summary>
        internal ColorPaletteMetrics(UltraColorPalette colorPalette)
        {
            this.colorPalette = colorPalette;
        }
        #endregion Constructor

        #region Properties

        #region Public Read Only Properties

        #region GridPaletteMetrics
        public GridPaletteMetrics GridPaletteMetrics
        {
            get
            {
                // Does not call Verify. The grid palette metrics keep their own state, and Dirty
                // invalidates them together with this object.
                return this.colorPalette.PaletteInfo.Metrics;
            }
        }
        #endregion GridPaletteMetrics

        #region AlphaTrackBarSize
        public Size AlphaTrackBarSize
        {
            get
            {
                // Verify recomputes all cached sizes first if they are stale.
                this.Verify();
                return this.alphaTrackBarSize;
            }
        }
        #endregion AlphaTrackBarSize

        #region ColorComponentTextBoxSize
        public Size ColorComponentTextBoxSize
        {
            get
            {
                // No Verify call here: it returns the last measured size, or 40x19 before any
                // pass. The Verify methods read this property while the tracker is still dirty, so
                // verifying here would re-enter Verify.
                return this.colorComponentTextBoxSize;
            }
        }
        #endregion ColorComponentTextBoxSize

        #region ColorComponentLabelSize
        public Size ColorComponentLabelSize
        {
            get
            {
                return this.colorComponentLabelSize;
            }
        }
        #endregion ColorComponentLabelSize

        #region ColorPreviewAreaSize
        public Size ColorPreviewAreaSize
        {
            get
            {
                // Returns the last computed preview size without verifying, so a caller should
                // first read a verifying property if the layout may be stale.
                return this.colorPreviewAreaSize;
            }
        }
        #endregion ColorPreviewAreaSize

        #region ContinuousPaletteSize
        public Size ContinuousPaletteSize
        {
            get
            {
                this.Verify();
                return this.continuousPaletteSize;
            }
        }
        #endregion ContinuousPaletteSize

        #region ContinuousPaletteSelectorSize
        public Size ContinuousPaletteSelectorSize
        {
            get
            {
                return this.continuousPaletteSelectorSize;
            }
        }
        #endregion ContinuousPaletteSelectorSize

        #region ColorComponentAreaSize
        public Size ColorComponentAreaSize
        {
            get
            {
                this.Verify();
                return this.colorComponentAreaSize;
            }
        }
        #endregion ColorComponentAreaSize

        #region OptionsButtonSize
        public Size OptionsButtonSize
        {
            get
            {
                this.Verify();
                return this.optionsButtonButtonSize;
            }
        }
        #endregion OptionsButtonSize

        #region CustomPaletteSize
        public Size CustomPaletteSize
        {
            get
            {
                this.Verify();
                return this.customPaletteSize;
            }
        }
        #endregion CustomPaletteSize

        #region ColorGrabberSize
        public Size ColorGrabberSize
        {
            get
            {
                this.Verify();
                return this.colorGrabberSize;
            }
        }
        #endregion ColorGrabberSize

        #region GridPaletteSize
        public Size GridPaletteSize
        {
            get
            {
                this.Verify();
                return this.gridPaletteSize;
            }
        }
        #endregion GridPaletteSize

        #region HexColorLabelSize
        public Size HexColorLabelSize
        {
            get
            {
                return this.hexColorLabelSize;
            }
        }
        #endregion HexColorLabelSize

        #region HexColorEditorAreaSize
        public Size HexColorEditorAreaSize
        {
            get
            {
                this.Verify();
                return this.hexColorEditorAreaSize;
            }
        }
        #endregion HexColorEditorAreaSize

        #region HexColorTextBoxSize
        public Size HexColorTextBoxSize
        {
            get
            {
                return this.hexColorTextBoxSize;
            }
        }
        #endregion HexColorTextBoxSize

        #region HueTrackBarSize
        public Size HueTrackBarSize
        {
            get
            {
                this.Verify();
                return this.hueTrackBarSize;
            }
        }
        #endregion HueTrackBarSize

        #region SwapButtonSize
        public Size SwapButtonSize
        {
            get
            {
                this.Verify();
                return this.swapButtonSize;
            }
        }
        #endregion SwapButtonSize

        #region TotalRequiredSize
        public Size TotalRequiredSize
        {
            get
            {
                // Includes the border widths that Verify adds after the per-style calculation.
                this.Verify();
                return this.totalRequiredSize;
            }
        }
        #endregion TotalRequiredSize

        #region TrackbarThickness
        public int TrackbarThickness
        {
            get
            {
                return this.trackbarThickness;
            }
        }
        #endregion TrackbarThickness

        #region TrackBarTrackThickness
        public int TrackBarTrackThickness
        {
            get
            {
                return this.trackBarTrackThickness;
            }
        }
        #endregion TrackBarTrackThickness

        #endregion Public Read Only Properties
        #endregion Properties
        #region Methods


        /// <summary>
        /// Marks both this object and the grid palette metrics stale, so the next verifying
        /// property read recomputes the whole layout.
        /// </summary>
        internal void Dirty()
        {
            this.versionTracker.Dirty();
            this.GridPaletteMetrics.Dirty();
        }

        /// <summary>
        /// Recomputes every cached size at most once per Dirty call. The per-style method sets
        /// totalRequiredSize, and then the border is added on top of it.
        /// </summary>
        internal void Verify()
        {
            if (this.versionTracker.IsDirty == false)
                return;

            UltraColorPalette colorPalette = this.colorPalette;
            UltraPaletteInfo paletteInfo = colorPalette.PaletteInfo;

            // Only the branch for the current view style runs, so fields used only by other styles
            // keep their old values.
            switch (paletteInfo.ViewStyle)
            {
                case ColorPaletteViewStyle.Combined:
                    this.VerifyViewStyleCombined(colorPalette, paletteInfo);
                    break;
                case ColorPaletteViewStyle.ContinuousPalette:
                    this.VerifyViewStyleContinuousPalette(colorPalette, paletteInfo);
                    break;
                case ColorPaletteViewStyle.Compact:
                    this.VerifyViewStyleCompact(colorPalette, paletteInfo);
                    break;
                case ColorPaletteViewStyle.GridPalette:
                    this.VerifyViewStyleGridPalette(colorPalette, paletteInfo);
                    break;
                case ColorPaletteViewStyle.Minimal:
                    this.VerifyViewStyleMinimal(colorPalette, paletteInfo);
                    break;

            }


            // Each style method assigns totalRequiredSize afresh, so the border is counted once
            // per pass. Example: a border 1 pixel wide on all sides adds 2 to both width and
            // height.
            UIElementBorderStyle borderStyle = colorPalette.BorderStyleResolved;
            UIElementBorderWidths ubw = DrawUtility.CalculateBorderWidths(borderStyle);

            this.totalRequiredSize.Width += ubw.Left + ubw.Right;
            this.totalRequiredSize.Height += ubw.Top + ubw.Bottom;

            // Cleaning happens last, so properties read inside the pass see the values being built
            // rather than starting a new pass.
            this.versionTracker.Clean();
        }

        #region VerifyViewStyleCombined
        /// <summary>
        /// Builds a row made of the grid palette, a square continuous palette with a hue bar (and
        /// an alpha bar when allowed), and a column holding the hex editor, the preview and the
        /// component editors. Below that row it adds a strip for the buttons or custom colors.
        /// </summary>
        private void VerifyViewStyleCombined(UltraColorPalette colorPalette, UltraPaletteInfo paletteInfo)
        {
            GridPaletteMetrics gridPaletteMetrics = paletteInfo.Metrics;
            this.gridPaletteSize = gridPaletteMetrics.ResolvedIdealSize;

            // Size is a struct, so requiredSize is a copy; the padding added to it later leaves
            // gridPaletteSize unchanged.
            Size requiredSize = this.gridPaletteSize;
            ColorComponent[] colorComponents = this.colorPalette.CurrentColorComponents;
            int colorComponentCount = colorComponents.Length;

            AppearanceData appearanceData = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
            // Only font data is requested; the resolved appearance decides which font the text
            // measurements use.
            colorPalette.ResolveAppearance(ref appearanceData, ref requestedProps);

            Font controlFont = colorPalette.Font;
            Font defaultFont = controlFont;
            // CreateFont may return a new font, which this method owns and disposes in the finally
            // block. The control's own font is not disposed here.
            Font appearanceFont = appearanceData.CreateFont(controlFont);

            if (appearanceFont != null)
                defaultFont = appearanceFont;

            try
            {
                // Calculate the height/width of the sizeable LABELS
                Graphics graphics = DrawUtility.GetCachedGraphics(colorPalette);
                // Labels are sized by measuring WW, text boxes by 0000 and the hex editor by nine
                // zeros in the resolved font. Size.Ceiling rounds each float size up to whole
                // pixels. The cached graphics object is not disposed here.
                this.colorComponentLabelSize = Size.Ceiling(DrawUtility.MeasureString(graphics, "WW", defaultFont));

                // Calculate the height/width of the sizeable TEXTBOXES
                this.colorComponentTextBoxSize = Size.Ceiling(DrawUtility.MeasureString(graphics, "0000", defaultFont));
                this.hexColorEditorAreaSize = Size.Ceiling(DrawUtility.MeasureString(graphics, "000000000", defaultFont));
            }
            finally
            {
                if (appearanceFont != null)
                    appearanceFont.Dispose();
            }

            // Figure size of HexColor and ColorComponent area
            int totalComponentWidth = this.ColorComponentLabelSize.Width + this.colorComponentTextBoxSize.Width;

            // If the hex text is wider than a label plus a text box, the shortfall is split
            // between the two. Example: hex 63, label 24 and box 28 give 52, so 11 is short; each
            // gets (int)5.5 = 5, and the total becomes 62 because of truncation. Otherwise the hex
            // width is set to the component width.
            float hungryForWidth = this.hexColorEditorAreaSize.Width - totalComponentWidth;
            if (hungryForWidth > 0)
            {
                // Distribute width evenly among the component labels and text boxes.
                this.colorComponentLabelSize.Width += (int)(hungryForWidth / 2);
                this.colorComponentTextBoxSize.Width += (int)(hungryForWidth / 2);

                totalComponentWidth = this.ColorComponentLabelSize.Width + this.colorComponentTextBoxSize.Width;
            }
            else
            {
                this.hexColorEditorAreaSize.Width = totalComponentWidth;
            }


            // columnWidth holds the larger of the two heights, and each component row takes that
            // height. Rows are separated by Padding, so 4 rows of 15 give 4*15 + 3*8 = 84; with no
            // components the formula yields -8.
            int columnWidth = Math.Max(this.ColorComponentTextBoxSize.Height, this.ColorComponentLabelSize.Height);
            this.colorComponentAreaSize = new Size(totalComponentWidth, (columnWidth * colorComponentCount + (Padding * (colorComponentCount - 1))));

            // Replaces the hex width from either branch above: the editor spans the component
            // area's width and is one text box high.
            this.hexColorEditorAreaSize = new Size(this.colorComponentAreaSize.Width, this.ColorComponentTextBoxSize.Height);
            
            // The preview is a square whose side is the component area width, 62 in the example.
            this.colorPreviewAreaSize = new Size(this.colorComponentAreaSize.Width, this.colorComponentAreaSize.Width);


            // The column stacks the hex editor, the preview and the components, with Padding
            // above, between and below them. Example: 8+15+8+62+8+84+8 = 193.
            int paletteColumnSectionHeight =
                  Padding
                + this.hexColorEditorAreaSize.Height
                + Padding
                + this.colorPreviewAreaSize.Height
                + Padding
                + this.colorComponentAreaSize.Height
                + Padding;

            Size paletteColumnSectionSize = new Size(
                this.colorPreviewAreaSize.Width,
                paletteColumnSectionHeight);

            // The continuous palette side is the larger of the grid height less two paddings and
            // the column height. Example: max(150-16, 193) = 193; allowing alpha subtracts 8+18,
            // which leaves 167 for the palette.
            int continuousPaletteTrackBarWidthHeight = Math.Max(
                requiredSize.Height - (Padding * 2),
                paletteColumnSectionSize.Height);

            if (colorPalette.AllowAlphaResolved)
                continuousPaletteTrackBarWidthHeight -= Padding + this.TrackbarThickness;

            this.continuousPaletteSize = new Size(continuousPaletteTrackBarWidthHeight, continuousPaletteTrackBarWidthHeight);

            this.alphaTrackBarSize = new Size(continuousPaletteTrackBarWidthHeight, this.TrackbarThickness);
            // The alpha bar matches the palette's width. The hue bar is vertical and one pixel
            // shorter than the palette, and its width is counted in the section width.
            this.hueTrackBarSize = new Size(this.trackbarThickness, continuousPaletteTrackBarWidthHeight - 1);

            int continuousPaletteSectionHeight = this.continuousPaletteSize.Height + Padding;

            if (colorPalette.AllowAlphaResolved)
                continuousPaletteSectionHeight += (this.alphaTrackBarSize.Height + Padding);

            Size continuousPaletteSectionSize = new Size(
                this.continuousPaletteSize.Width + this.hueTrackBarSize.Width + Padding,
                continuousPaletteSectionHeight);

            // Each of the three section heights gets one more Padding at the bottom before the row
            // is sized.
            requiredSize.Height += Padding;
            paletteColumnSectionSize.Height += Padding;
            continuousPaletteSectionSize.Height += Padding;

            // Only the grid and column heights are compared here; the continuous section's height
            // is not part of this maximum.
            int paletteRowHeight = Math.Max(
                                    requiredSize.Height,
                                    paletteColumnSectionSize.Height);

            // Row width example: grid 150, continuous section 193+18+8 = 219, column 62, which
            // gives 150+219+8+62+8 = 447.
            int paletteRowWidth =
                  requiredSize.Width
                + continuousPaletteSectionSize.Width
                + Padding
                + paletteColumnSectionSize.Width
                + Padding;

            Size paletteRowSectionSize = new Size(paletteRowWidth, paletteRowHeight);
            // Button sizes come from the palette's normal-state images.
            this.colorGrabberSize = colorPalette.GetImage(ColorPickerImage.ColorGrabberNormal).Size;
            this.optionsButtonButtonSize = colorPalette.GetImage(ColorPickerImage.OptionsButtonNormal).Size;
            this.swapButtonSize = colorPalette.GetImage(ColorPickerImage.SwapButtonNormal).Size;

            // The custom color strip is one grid row high plus Padding above and below. Its width
            // is the row width less the preview width and one Padding.
            this.customPaletteSize.Height = paletteInfo.RowHeight + (Padding * 2);
            this.customPaletteSize.Width = paletteRowSectionSize.Width - (this.colorPreviewAreaSize.Width + Padding);

            // The bottom strip is the taller of the button row plus Padding, when either button is
            // shown, and the custom strip, when custom colors are shown. Otherwise it is 0.
            int extraGrader = 0;
            if (colorPalette.ShowOptionsButtonResolved || colorPalette.ShowColorGrabberResolved)
            {
                extraGrader = Math.Max(this.colorGrabberSize.Height, this.optionsButtonButtonSize.Height) + Padding;
            }
            if (colorPalette.ShowCustomColorsResolved)
            {
                extraGrader = Math.Max(this.customPaletteSize.Height, extraGrader);
            }

            Size paletteRowBottomSectionSize = new Size(paletteRowSectionSize.Width, extraGrader);

            // Example: row 447 by 201, with a 24-pixel button strip; the total is 447 by 201+8+24
            // = 233, before the border.
            this.totalRequiredSize = new Size(paletteRowSectionSize.Width, paletteRowSectionSize.Height + Padding + paletteRowBottomSectionSize.Height);
        }
        #endregion VerifyViewStyleCombined


        #region VerifyViewStyleContinuousPalette
        /// <summary>
        /// Uses the same measuring and column layout as Combined, but with no grid palette. The
        /// continuous palette is sized from the column alone, and the row gets a Padding at its
        /// left edge.
        /// </summary>
        private void VerifyViewStyleContinuousPalette(UltraColorPalette colorPalette, UltraPaletteInfo paletteInfo)
        {
            ColorComponent[] colorComponents = this.colorPalette.CurrentColorComponents;
            int colorComponentCount = colorComponents.Length;

            AppearanceData appearanceData = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
            colorPalette.ResolveAppearance(ref appearanceData, ref requestedProps);

            Font controlFont = colorPalette.Font;
            Font defaultFont = controlFont;
            Font appearanceFont = appearanceData.CreateFont(controlFont);

            if (appearanceFont != null)
                defaultFont = appearanceFont;

            try
            {
                // Calculate the height/width of the sizeable LABELS
                Graphics graphics = DrawUtility.GetCachedGraphics(colorPalette);
                this.colorComponentLabelSize = Size.Ceiling(DrawUtility.MeasureString(graphics, "WW", defaultFont));

                // Calculate the height/width of the sizeable TEXTBOXES
                this.colorComponentTextBoxSize = Size.Ceiling(DrawUtility.MeasureString(graphics, "0000", defaultFont));
                this.hexColorEditorAreaSize = Size.Ceiling(DrawUtility.MeasureString(graphics, "000000000", defaultFont));
            }
            finally
            {
                if (appearanceFont != null)
                    appearanceFont.Dispose();
            }

            // Example: label 24 and box 28 against hex 63 again give 5 extra each and a total of
            // 62.
            int totalComponentWidth = this.ColorComponentLabelSize.Width + this.colorComponentTextBoxSize.Width;

            float hungryForWidth = this.hexColorEditorAreaSize.Width - totalComponentWidth;
            if (hungryForWidth > 0)
            {
                // Distribute width evenly among the component labels and text boxes.
                this.colorComponentLabelSize.Width += (int)(hungryForWidth / 2);
                this.colorComponentTextBoxSize.Width += (int)(hungryForWidth / 2);

                totalComponentWidth = this.ColorComponentLabelSize.Width + this.colorComponentTextBoxSize.Width;
            }
            else
            {
                this.hexColorEditorAreaSize.Width = totalComponentWidth;
            }


            int columnWidth = Math.Max(this.ColorComponentTextBoxSize.Height, this.ColorComponentLabelSize.Height);
            this.colorComponentAreaSize = new Size(totalComponentWidth, (columnWidth * colorComponentCount + (Padding * (colorComponentCount - 1))));

            this.hexColorEditorAreaSize = new Size(this.colorComponentAreaSize.Width, this.ColorComponentTextBoxSize.Height);

            this.colorPreviewAreaSize = new Size(this.colorComponentAreaSize.Width, this.colorComponentAreaSize.Width);

            int paletteColumnSectionHeight =
                  Padding
                + this.hexColorEditorAreaSize.Height
                + Padding
                + this.colorPreviewAreaSize.Height
                + Padding
                + this.colorComponentAreaSize.Height
                + Padding;

            // paletteRowSectionSize holds the column's width and height. After padding, its height
            // becomes the row height.
            Size paletteRowSectionSize = new Size(
                this.colorPreviewAreaSize.Width,
                paletteColumnSectionHeight);

            // With no grid to compare against, the palette side equals the column height: 193 in
            // the example, or 167 with alpha.
            int continuousPaletteTrackBarWidthHeight = paletteRowSectionSize.Height;

            if (colorPalette.AllowAlphaResolved)
                continuousPaletteTrackBarWidthHeight -= Padding + this.TrackbarThickness;

            this.continuousPaletteSize = new Size(continuousPaletteTrackBarWidthHeight, continuousPaletteTrackBarWidthHeight);

            this.alphaTrackBarSize = new Size(continuousPaletteTrackBarWidthHeight, this.TrackbarThickness);
            this.hueTrackBarSize = new Size(this.trackbarThickness, continuousPaletteTrackBarWidthHeight - 1);

            int continuousPaletteSectionHeight = this.continuousPaletteSize.Height + Padding;

            if (colorPalette.AllowAlphaResolved)
                continuousPaletteSectionHeight += (this.alphaTrackBarSize.Height + Padding);

            Size continuousPaletteSectionSize = new Size(
                this.continuousPaletteSize.Width + this.hueTrackBarSize.Width + Padding,
                continuousPaletteSectionHeight);

            paletteRowSectionSize.Height += Padding;
            continuousPaletteSectionSize.Height += Padding;

            int paletteRowHeight = paletteRowSectionSize.Height;

            // Example: 8 + (193+18+8) + 8 + 62 + 8 = 305 wide without alpha.
            int paletteRowWidth = 
                  Padding
                + continuousPaletteSectionSize.Width
                + Padding
                + paletteRowSectionSize.Width
                + Padding;


            // paletteRowBottomSectionSize is the main row. paletteRowBottomBottomSectionSize,
            // below it, is the strip for buttons or custom colors.
            Size paletteRowBottomSectionSize = new Size(paletteRowWidth, paletteRowHeight);
            this.colorGrabberSize = colorPalette.GetImage(ColorPickerImage.ColorGrabberNormal).Size;
            this.optionsButtonButtonSize = colorPalette.GetImage(ColorPickerImage.OptionsButtonNormal).Size;
            this.swapButtonSize = colorPalette.GetImage(ColorPickerImage.SwapButtonNormal).Size;

            this.customPaletteSize.Height = paletteInfo.RowHeight + (Padding * 2);
            // The custom strip width is the row width less the preview width and one Padding, as
            // in Combined.
            this.customPaletteSize.Width = paletteRowBottomSectionSize.Width - (this.colorPreviewAreaSize.Width + Padding);

            int extraGrader = 0;
            if (colorPalette.ShowOptionsButtonResolved || colorPalette.ShowColorGrabberResolved)
            {
                extraGrader = Math.Max(this.colorGrabberSize.Height, this.optionsButtonButtonSize.Height) + Padding;
            }
            if (colorPalette.ShowCustomColorsResolved)
            {
                extraGrader = Math.Max(this.customPaletteSize.Height, extraGrader);
            }

            Size paletteRowBottomBottomSectionSize = new Size(paletteRowBottomSectionSize.Width, extraGrader);

            // The total height is the row, one Padding, then the bottom strip, which is 0 when no
            // buttons or custom colors are shown.
            this.totalRequiredSize = new Size(paletteRowBottomSectionSize.Width, paletteRowBottomSectionSize.Height + Padding + paletteRowBottomBottomSectionSize.Height);
        }
        #endregion VerifyViewStyleContinuousPalette

        #region VerifyViewStyleGridPalette
        /// <summary>
        /// Lays out a top strip holding the preview, the hex editor and an optional color grabber
        /// above the grid palette, with an optional custom color strip. Component editors,
        /// trackbars and the continuous palette are not sized in this style.
        /// </summary>
        private void VerifyViewStyleGridPalette(UltraColorPalette colorPalette, UltraPaletteInfo paletteInfo)
        {
            // The preview spans two grid cells in each direction, rounded up. Example: ColumnWidth
            // 12 and RowHeight 12 give 24 x 24.
            this.colorPreviewAreaSize = new Size((int)Math.Ceiling(paletteInfo.ColumnWidth * 2.0), (int)Math.Ceiling(paletteInfo.RowHeight * 2.0));
            AppearanceData appearanceData = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
            colorPalette.ResolveAppearance(ref appearanceData, ref requestedProps);

            Font controlFont = colorPalette.Font;
            Font defaultFont = controlFont;
            Font appearanceFont = appearanceData.CreateFont(controlFont);

            if (appearanceFont != null)
                defaultFont = appearanceFont;

            try
            {
                Graphics graphics = DrawUtility.GetCachedGraphics(colorPalette);
                this.hexColorEditorAreaSize = Size.Ceiling(DrawUtility.MeasureString(graphics, "000000000", defaultFont));
            }
            finally
            {
                if (appearanceFont != null)
                    appearanceFont.Dispose();
            }

            this.colorGrabberSize = colorPalette.GetImage(ColorPickerImage.ColorGrabberNormal).Size;
            // Uses the small swap button image, as Compact does; Combined, ContinuousPalette and
            // Minimal use the normal one.
            this.swapButtonSize = colorPalette.GetImage(ColorPickerImage.SwapButtonNormalSmall).Size;

            // Example: a hex size of 63x15 gives a width of 8+24+8+63+8 = 111 and a height of
            // max(24, 15) = 24.
            int width = Padding + this.colorPreviewAreaSize.Width + Padding + this.hexColorEditorAreaSize.Width + Padding;
            int height = this.colorPreviewAreaSize.Height;
            height = Math.Max(height, this.hexColorEditorAreaSize.Height);

            // A shown grabber adds its width plus Padding and can raise the strip height.
            if (colorPalette.ShowColorGrabberResolved)
            {
                width += this.colorGrabberSize.Width + Padding;
                height = Math.Max(height, this.colorGrabberSize.Height);
            }

            GridPaletteMetrics gridPaletteMetrics = paletteInfo.Metrics;

            this.gridPaletteSize = gridPaletteMetrics.ResolvedIdealSize;
            // The total is at least as wide as the grid. Its height is the strip, one Padding and
            // the grid height.
            this.totalRequiredSize.Width = Math.Max(this.gridPaletteSize.Width, width);
            this.totalRequiredSize.Height = height + Padding + this.gridPaletteSize.Height;
            // The custom strip has a fixed height of 32 and spans the total width, but it adds
            // height only when custom colors are shown.
            this.customPaletteSize.Height = 32;
            this.customPaletteSize.Width = this.totalRequiredSize.Width;

            if (colorPalette.ShowCustomColorsResolved)
            {
                this.totalRequiredSize.Height += this.customPaletteSize.Height;
            }
        }
        #endregion VerifyViewStyleGridPalette

        #region VerifyViewStyleCompact
        /// <summary>
        /// Sums the widths of the continuous palette, the trackbar column and the component area.
        /// Unlike Combined, label and text box widths are not stretched to match the hex width.
        /// </summary>
        private void VerifyViewStyleCompact(UltraColorPalette colorPalette, UltraPaletteInfo paletteInfo)
        {
            ColorComponent[] colorComponents = this.colorPalette.CurrentColorComponents;
            int colorComponentCount = colorComponents.Length;

            AppearanceData appearanceData = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
            colorPalette.ResolveAppearance(ref appearanceData, ref requestedProps);

            Font controlFont = colorPalette.Font;
            Font defaultFont = controlFont;
            Font appearanceFont = appearanceData.CreateFont(controlFont);

            if (appearanceFont != null)
                defaultFont = appearanceFont;

            try
            {
                // Calculate the height/width of the sizeable LABELS
                Graphics graphics = DrawUtility.GetCachedGraphics(colorPalette);
                this.colorComponentLabelSize = Size.Ceiling(DrawUtility.MeasureString(graphics, "WW", defaultFont));

                // Calculate the height/width of the sizeable TEXTBOXES
                this.colorComponentTextBoxSize = Size.Ceiling(DrawUtility.MeasureString(graphics, "0000", defaultFont));
                this.hexColorEditorAreaSize = Size.Ceiling(DrawUtility.MeasureString(graphics, "000000000", defaultFont));
            }
            finally
            {
                if (appearanceFont != null)
                    appearanceFont.Dispose();
            }

            // Figure size of HexColor and ColorComponent area
            int totalComponentWidth = this.ColorComponentLabelSize.Width + this.colorComponentTextBoxSize.Width;

            int columnWidth = Math.Max(this.ColorComponentTextBoxSize.Height, this.ColorComponentLabelSize.Height);
            this.colorComponentAreaSize = new Size(totalComponentWidth, (columnWidth * colorComponentCount + (Padding * (colorComponentCount - 1))));

            Size buttomControlsColumnSize = Size.Empty;
            this.colorGrabberSize = colorPalette.GetImage(ColorPickerImage.ColorGrabberNormal).Size;
            this.optionsButtonButtonSize = colorPalette.GetImage(ColorPickerImage.OptionsButtonNormal).Size;
            this.swapButtonSize = colorPalette.GetImage(ColorPickerImage.SwapButtonNormalSmall).Size;
            // The controls column stacks the hue bar, then the hex editor plus Padding, and an
            // alpha bar plus Padding when alpha is allowed. Example: 18 + 15 + 8 = 41, or 67 with
            // alpha.
            buttomControlsColumnSize.Height += TrackbarThickness;
            buttomControlsColumnSize.Height += this.hexColorEditorAreaSize.Height + Padding;

            if (colorPalette.AllowAlphaResolved)
                buttomControlsColumnSize.Height += this.TrackbarThickness + Padding;

            // Button row: the grabber, then the options button with Padding between them when both
            // are shown. Example: 24 and 20 wide give 52.
            int buttonContainerRowHeight = 0;
            int buttonContainerRowWidth = 0;
            if (colorPalette.ShowColorGrabberResolved)
            {
                buttonContainerRowHeight += colorGrabberSize.Height;
                buttonContainerRowWidth += colorGrabberSize.Width;
            }
            if (colorPalette.ShowOptionsButtonResolved)
            {
                buttonContainerRowHeight = Math.Max(buttonContainerRowHeight, this.optionsButtonButtonSize.Height);
                if (buttonContainerRowWidth > 0)
                    buttonContainerRowWidth += Padding;
                buttonContainerRowWidth += optionsButtonButtonSize.Width;
            }

            // The preview square fits the button row above the hex editor, but is at least two
            // grid rows high. Example: 24+8+15 = 47 against ceil(12*2.0) = 24 gives 47.
            int previewContainerSize = buttonContainerRowHeight + Padding + this.hexColorEditorAreaSize.Height;

            int handleSwatchSize = (int)Math.Ceiling(paletteInfo.RowHeight * 2.0);

            previewContainerSize = Math.Max(previewContainerSize, handleSwatchSize);

            this.colorPreviewAreaSize = new Size(previewContainerSize, previewContainerSize);

            // Column width is the preview plus the wider of the button row and the hex editor,
            // plus Padding. Example: 47 + max(52, 63) + 8 = 118.
            buttomControlsColumnSize.Width = this.colorPreviewAreaSize.Width;
            buttomControlsColumnSize.Width += Math.Max(buttonContainerRowWidth, this.hexColorEditorAreaSize.Width);
            buttomControlsColumnSize.Width += Padding;

            // Both trackbars are horizontal here and as wide as the controls column.
            this.alphaTrackBarSize = new Size(buttomControlsColumnSize.Width, this.trackbarThickness);
            this.hueTrackBarSize = new Size(buttomControlsColumnSize.Width, this.trackbarThickness);

            // The continuous palette side is the height of the preview plus one trackbar, with
            // Padding around them. Example: 8+47+8+18+8 = 89, and allowing alpha adds 8+18 for
            // 115.
            int continuousPaletteTrackBarSize =
                  Padding
                + this.colorPreviewAreaSize.Height
                + Padding
                + this.hueTrackBarSize.Height
                + Padding;
            if (colorPalette.AllowAlphaResolved)
                continuousPaletteTrackBarSize += Padding + this.alphaTrackBarSize.Height;

            this.continuousPaletteSize = new Size(continuousPaletteTrackBarSize, continuousPaletteTrackBarSize);
            this.totalRequiredSize = Size.Empty;
            this.totalRequiredSize.Width += continuousPaletteSize.Width;
            this.totalRequiredSize.Width += Padding;
            this.totalRequiredSize.Width += this.hueTrackBarSize.Width;
            this.totalRequiredSize.Width += Padding;
            this.totalRequiredSize.Width += this.colorComponentAreaSize.Width;
            this.totalRequiredSize.Width += Padding;
            // The height is the largest of the palette side, the component area plus two paddings
            // and the controls column plus two paddings.
            this.totalRequiredSize.Height = Math.Max(continuousPaletteSize.Height, this.colorComponentAreaSize.Height + (Padding * 2));
            this.totalRequiredSize.Height = Math.Max(this.totalRequiredSize.Height, buttomControlsColumnSize.Height + (Padding * 2));


        }
        #endregion VerifyViewStyleCompact

        #region VerifyViewStyleMinimal
        /// <summary>
        /// Sizes a square continuous palette, vertical hue and optional alpha bars, and a square
        /// preview as wide as the hex editor. No component editors or grid are included.
        /// </summary>
        private void VerifyViewStyleMinimal(UltraColorPalette colorPalette, UltraPaletteInfo paletteInfo)
        {
            AppearanceData appearanceData = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
            colorPalette.ResolveAppearance(ref appearanceData, ref requestedProps);

            Font controlFont = colorPalette.Font;
            Font defaultFont = controlFont;
            Font appearanceFont = appearanceData.CreateFont(controlFont);

            if (appearanceFont != null)
                defaultFont = appearanceFont;

            try
            {
                Graphics graphics = DrawUtility.GetCachedGraphics(colorPalette);
                this.hexColorEditorAreaSize = Size.Ceiling(DrawUtility.MeasureString(graphics, "000000000", defaultFont));
            }
            finally
            {
                if (appearanceFont != null)
                    appearanceFont.Dispose();
            }

            this.colorGrabberSize = colorPalette.GetImage(ColorPickerImage.ColorGrabberNormal).Size;
            this.swapButtonSize = colorPalette.GetImage(ColorPickerImage.SwapButtonNormal).Size;

            int axisSize = this.hexColorEditorAreaSize.Width;
            this.colorPreviewAreaSize = new Size(axisSize, axisSize);

            // Example: hex 63x15 gives 8+63+8+15+8 = 102, and a shown grabber 24 high adds 32 for
            // 134.
            int requiredSize = Padding + this.colorPreviewAreaSize.Height + Padding + this.hexColorEditorAreaSize.Height + Padding;
            if (colorPalette.ShowColorGrabberResolved)
            {
                requiredSize += this.colorGrabberSize.Height + Padding;
            }

            this.continuousPaletteSize = new Size(requiredSize, requiredSize);

            // Both trackbars are vertical and as tall as the palette.
            this.alphaTrackBarSize = new Size(this.trackbarThickness, requiredSize);
            this.hueTrackBarSize = new Size(this.trackbarThickness, requiredSize);

            this.totalRequiredSize = Size.Empty;
            this.totalRequiredSize.Width = this.continuousPaletteSize.Width;
            this.totalRequiredSize.Width += Padding;
            this.totalRequiredSize.Width += this.hueTrackBarSize.Width;
            this.totalRequiredSize.Width += Padding;
            this.totalRequiredSize.Width += this.colorPreviewAreaSize.Width;
            this.totalRequiredSize.Width += Padding;

            // Example without alpha: 102+8+18+8+63+8 = 207; allowing alpha adds 18+8 for 233.
            if (colorPalette.AllowAlphaResolved)
            {
                this.totalRequiredSize.Width += this.alphaTrackBarSize.Width;
                this.totalRequiredSize.Width += Padding;
            }

            // The height is the palette side alone, since the trackbars share that height and the
            // preview column was summed into it.
            this.totalRequiredSize.Height = this.continuousPaletteSize.Height;
        }
        #endregion VerifyViewStyleMinimal

        #endregion Methods
    }
}
