/*
 * Computes and caches the pixel layout of a grid color palette: where each row and column starts,
 * how big it is, and the overall ideal size with a fixed 8-pixel margin on every side. Row and
 * column counts, the single row height and column width, and each item's spacing come from the
 * attached palette info. Every resolved property calls Verify, which rebuilds all the arrays only
 * while the version tracker is dirty. Initialize and Dirty mark it dirty, so any change that
 * affects layout must be followed by a Dirty call, or readers keep getting the old arrays.
 */
using System.Drawing;

namespace Infragistics.Win.UltraColorPalette
{
    class GridPaletteMetrics
    {
        private const int colorBoxBorderThickness = 1;

        /// <summary>
        /// Verify starts row and column positions at Top and Left and adds Bottom and Right to the
        /// ideal size.
        /// </summary>
        private Margins margins = new Margins(8, 8, 8, 8);
        private UltraPaletteInfo paletteInfo;

        /// <summary>
        /// Verify checks this flag to decide whether to recompute, and clears it after a full
        /// rebuild.
        /// </summary>
        private VersionTracker versionTracker = new VersionTracker();

        public GridPaletteMetrics(UltraPaletteInfo paletteInfo)
        {
            this.Initialize(paletteInfo);
        }

        /// <summary>
        /// Rebinds to a palette and marks the layout dirty, so the next read of a resolved property
        /// recomputes against the new palette.
        /// </summary>
        internal void Initialize(UltraPaletteInfo paletteInfo)
        {
            this.paletteInfo = paletteInfo;
            this.Dirty();
        }

        internal void Dirty()
        {
            this.versionTracker.Dirty();
        }

        public int ColumnCount { get { return this.UltraPaletteInfo.ColumnCount; } }

        /// <summary>
        /// Adds up the parts of a row's vertical extent that the flags select; flags can be
        /// combined. Content is the palette-wide RowHeight, not a per-row value, so rows differ
        /// only in spacing. For example, SpacingBefore|Content with SpacingBefore 2 and RowHeight
        /// 20 yields 22.
        /// </summary>
        internal int GetExtent(GridPaletteRow row, ItemExtentOptions itemExtentOptions)
        {
            int extent = 0;

            if (ItemExtentOptions.SpacingBefore == (itemExtentOptions & ItemExtentOptions.SpacingBefore))
            {
                extent += row.SpacingBefore;
            }

            if (ItemExtentOptions.SpacingAfter == (itemExtentOptions & ItemExtentOptions.SpacingAfter))
            {
                extent += row.SpacingAfter;
            }

            if (ItemExtentOptions.Content == (itemExtentOptions & ItemExtentOptions.Content))
            {
                extent += this.paletteInfo.RowHeight;
            }

            return extent;
        }

        /// <summary>
        /// Horizontal counterpart of the row overload: spacing comes from the column and content
        /// from the palette-wide ColumnWidth.
        /// </summary>
        internal int GetExtent(GridPaletteColumn column, ItemExtentOptions itemExtentOptions)
        {
            int extent = 0;

            if (ItemExtentOptions.SpacingBefore == (itemExtentOptions & ItemExtentOptions.SpacingBefore))
            {
                extent += column.SpacingBefore;
            }

            if (ItemExtentOptions.SpacingAfter == (itemExtentOptions & ItemExtentOptions.SpacingAfter))
            {
                extent += column.SpacingAfter;
            }

            if (ItemExtentOptions.Content == (itemExtentOptions & ItemExtentOptions.Content))
            {
                extent += this.paletteInfo.ColumnWidth;
            }

            return extent;
        }

        public int RowCount { get { return this.UltraPaletteInfo.RowCount; } }

        public UltraPaletteInfo UltraPaletteInfo { get { return this.paletteInfo; } }

        /// <summary>
        /// Like the other resolved properties, this returns the cached array itself, not a copy, so
        /// writing into it changes the layout every caller sees until the next recompute.
        /// </summary>
        public int[] ResolvedRowHeights
        {
            get
            {
                this.Verify();

                return this.resolvedRowHeights;
            }
        }

        public int[] ResolvedRowOrigins
        {
            get
            {
                this.Verify();

                return this.resolvedRowOrigins;
            }
        }

        public int[] ResolvedColumnWidths
        {
            get
            {
                this.Verify();

                return this.resolvedColumnWidths;
            }
        }

        public int[] ResolvedColumnOrigins
        {
            get
            {
                this.Verify();

                return this.resolvedColumnOrigins;
            }
        }

        public Size ResolvedIdealSize
        {
            get
            {
                this.Verify();

                return this.resolvedIdealSize;
            }
        }

        private int[] resolvedRowOrigins;
        private int[] resolvedRowHeights;
        private int[] resolvedColumnOrigins;
        private int[] resolvedColumnWidths;
        private Size resolvedIdealSize;

        /// <summary>
        /// Recomputes all cached layout in one pass, rows top to bottom and then columns left to
        /// right, each accumulating spacing before, content, and spacing after. Rows and Columns
        /// are indexed up to RowCount and ColumnCount, so they must hold at least that many items.
        /// </summary>
        private void Verify()
        {
            if (this.versionTracker.IsDirty == false)
            {
                return;
            }

            int rowCount = this.UltraPaletteInfo.RowCount;
            int columnCount = this.UltraPaletteInfo.ColumnCount;

            if (0 == rowCount || 0 == columnCount)
            {
                this.resolvedIdealSize = Size.Empty;
            }

            int currentX = this.margins.Left;
            int currentY = this.margins.Top;
            this.resolvedRowOrigins = new int[rowCount];
            this.resolvedRowHeights = new int[rowCount];
            for (int rowIndex = 0; rowIndex < rowCount; ++rowIndex)
            {
                GridPaletteRow row = this.UltraPaletteInfo.Rows[rowIndex];
                int rowSpacingBefore = this.GetExtent(row, ItemExtentOptions.SpacingBefore);
                int rowSpacingAfter = this.GetExtent(row, ItemExtentOptions.SpacingAfter);
                int rowContentExtent = this.GetExtent(row, ItemExtentOptions.Content);

                // The origin skips the spacing before the row. With top margin 8, SpacingBefore 2,
                // SpacingAfter 3 and RowHeight 20, row 0 starts at 10 and the running Y becomes
                // 33, so a second row with the same spacing starts at 35.
                this.resolvedRowOrigins[rowIndex] = currentY + rowSpacingBefore;
                this.resolvedRowHeights[rowIndex] = rowContentExtent;

                currentY += rowSpacingBefore + rowSpacingAfter + rowContentExtent;
            }

            this.resolvedColumnOrigins = new int[columnCount];
            this.resolvedColumnWidths = new int[columnCount];
            for (int columnIndex = 0; columnIndex < columnCount; ++columnIndex)
            {
                GridPaletteColumn column = this.UltraPaletteInfo.Columns[columnIndex];
                int columnSpacingBefore = this.GetExtent(column, ItemExtentOptions.SpacingBefore);
                int columnSpacingAfter = this.GetExtent(column, ItemExtentOptions.SpacingAfter);
                int columnContentExtent = this.GetExtent(column, ItemExtentOptions.Content);

                // Columns accumulate from the left margin on their own, separately from the rows,
                // using the same before/content/after steps along X.
                this.resolvedColumnOrigins[columnIndex] = currentX + columnSpacingBefore;
                this.resolvedColumnWidths[columnIndex] = columnContentExtent;

                currentX += columnSpacingBefore + columnSpacingAfter + columnContentExtent;
            }

            // Trailing margins close the ideal size; a single row from the example above gives an
            // ideal height of 33 + 8 = 41.
            currentX += this.margins.Right;
            currentY += this.margins.Bottom;

            this.resolvedIdealSize = new Size(currentX, currentY);

            // The tracker is cleared only after every array is rebuilt, so an exception partway
            // through leaves it dirty and the next read tries again.
            this.versionTracker.Clean();
        }
    }
}
