namespace Infragistics.Win.FormattedLinkLabel
{

    // This class will cache the position elements, and provide some GDI+ functionality that will notify the correct
    // owner component when a graphic has been released
    internal class PositionElementsCache : System.IDisposable
    {
        internal const int MAX_MEASURECHARACTERRANGES_LENGTH = 32000;

        private System.Drawing.Graphics graphics;
        private bool releaseGraphicsOnDispose;
        private bool isGraphicsFromEditorOwner;
        private System.Drawing.Font baseFont;
        private IFormattedLinkLabelOwner owner;
        private System.Drawing.StringFormat measureTextStringFormat;
        internal AppearanceData DefaultAppearanceData;
        private FormattedTextEditInfo editInfo;

        private System.Collections.Generic.Dictionary<System.Drawing.Font, FontDimensions> cachedFontDimensions = new System.Collections.Generic.Dictionary<System.Drawing.Font, FontDimensions>();

        private TextSmoothingModeSetter textSmoothingModeSetter;
        internal PositionElementsInfo.TextTrimmingInfo textTrimmingInfo;

        private System.Collections.Generic.Dictionary<NodeBase, System.Drawing.Font> fontCache;
        private System.Collections.Generic.List<System.Drawing.Font> fontsToDispose;
        private System.Collections.Generic.Dictionary<NodeBase, System.Drawing.Font> fontInvariantCache;

        internal const int MAX_MEASURE_PARTS = 32;
        private System.Windows.Forms.TextFormatFlags cachedMeasureTextTextFormatFlags;
        private bool cachedMeasureTextUseGdi;
        private bool? cachedUseThemedText;

        /// <summary>
        /// Dictionary of MesureTextCacheInfo,Size
        /// </summary>
        private System.Collections.Generic.Dictionary<MeasureTextCacheInfo, System.Drawing.Size> cacheMeasuredText = new System.Collections.Generic.Dictionary<MeasureTextCacheInfo, System.Drawing.Size>();

        private bool isCreatedForEditInfoCaching;

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="PositionElementsCache"/>
        /// </summary>
        /// <param name="owner">Original owner component.</param>
        /// <param name="graphics">Graphics used for calculations</param>
        public PositionElementsCache(IFormattedLinkLabelOwner owner, System.Drawing.Graphics graphics)
        {
            this.Initialize(owner, graphics, false, null);
        }

        /// <summary>
        /// Initializes a new <see cref="PositionElementsCache"/>
        /// </summary>
        /// <param name="owner">Original owner component.</param>
        /// <param name="containerElem">Source element.</param>
        public PositionElementsCache(IFormattedLinkLabelOwner owner, UIElement containerElem)
            :
            this(owner, containerElem, false)
        {
        }

        public PositionElementsCache(IFormattedLinkLabelOwner owner, UIElement containerElem, bool isForEditInfoCaching)
        {
            this.isCreatedForEditInfoCaching = isForEditInfoCaching;
            this.isGraphicsFromEditorOwner = false;
            System.Drawing.Graphics graphics = null;

            // Editor owners may supply their own cached graphics; otherwise the control's cached
            // graphics are used.
            LinkEditorInfo editorInfo = owner as LinkEditorInfo;
            if (null != editorInfo)
            {
                graphics = editorInfo.Owner.GetCachedGraphics(editorInfo.OwnerContext);
                this.isGraphicsFromEditorOwner = null != graphics;
            }

            if (null == graphics)
            {
                graphics = Infragistics.Win.DrawUtility.GetCachedGraphics(containerElem.Control);
            }

            FormattedTextEditInfo editInfo = null;
            FormattedLinkEmbeddableUIElement embeddableElem;

            embeddableElem = (FormattedLinkEmbeddableUIElement)containerElem.GetAncestor(typeof(FormattedLinkEmbeddableUIElement));
            // Edit info is used only if it belongs to this exact embeddable element, so another
            // element's editor state is not picked up.
            if (null != embeddableElem && embeddableElem.IsInEditMode)
            {
                FormattedTextEditInfo tempEditInfo = embeddableElem.EditInfo;
                if (null != tempEditInfo && object.ReferenceEquals(embeddableElem, tempEditInfo.EmbeddableElem))
                    editInfo = tempEditInfo;
            }

            // Graphics obtained here are released on Dispose, unlike graphics passed to the other
            // constructor.
            this.Initialize(owner, graphics, true, editInfo);
        }
        private void Initialize(IFormattedLinkLabelOwner owner, System.Drawing.Graphics graphics, bool releaseGraphicsOnDispose, FormattedTextEditInfo editInfo)
        {
            this.owner = owner;
            this.graphics = graphics;
            this.releaseGraphicsOnDispose = releaseGraphicsOnDispose;
            this.baseFont = owner.BaseFont;
            this.measureTextStringFormat = null;

            this.editInfo = editInfo;

            ResolveAppearanceContext context = new ResolveAppearanceContext(this.owner, this.baseFont);
            this.DefaultAppearanceData = new AppearanceData();
            this.owner.ResolveAppearance(ref this.DefaultAppearanceData, ref context);

            this.textSmoothingModeSetter = new TextSmoothingModeSetter(this.owner, this.graphics);

            this.InitializeTextTrimmingInfo();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets a value indicating whether the cache was created for the editor
        /// </summary>
        internal bool IsInEditMode
        {
            get { return this.editInfo != null; }
        }
        #endregion // Properties

        #region Methods

        #region InitializeTextTrimmingInfo

        private void InitializeTextTrimmingInfo()
        {
            TextTrimming textTrimming = this.TextTrimmingResolved;
            // textTrimmingInfo stays null when no trimming applies.
            if (TextTrimming.None != textTrimming)
            {
                this.textTrimmingInfo = new PositionElementsInfo.TextTrimmingInfo(textTrimming);
            }
        }

        /// <summary>
        /// Gets a value indicating if trimming is needed based on the associated owner component, the current appearance resolution and the
        /// edit mode
        /// </summary>
        private TextTrimming TextTrimmingResolved
        {
            get
            {
                TextTrimming textTrimming = this.DefaultAppearanceData.TextTrimming;
                switch (textTrimming)
                {
                    case TextTrimming.Character:
                    case TextTrimming.EllipsisCharacter:
                    case TextTrimming.EllipsisWord:
                    case TextTrimming.Word:

                    case TextTrimming.NoneWithLineLimit:
                    case TextTrimming.CharacterWithLineLimit:
                    case TextTrimming.EllipsisCharacterWithLineLimit:
                    case TextTrimming.EllipsisWordWithLineLimit:
                    case TextTrimming.WordWithLineLimit:

                        // Text in edit mode is never trimmed, so the caret can reach every
                        // character.
                        if (this.IsInEditMode)
                            textTrimming = TextTrimming.None;

                        // Editors that may show scrollbars should not trim the text
                        LinkEditorInfo linkEditorInfo = this.owner as LinkEditorInfo;
                        if (linkEditorInfo != null && linkEditorInfo.Editor != null && Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle.Never != linkEditorInfo.Editor.ScrollBarDisplayStyle)
                        {
                            textTrimming = TextTrimming.None;
                        }
                        break;
                    default:
                        // Any trimming value not listed, including None, resolves to None.
                        textTrimming = TextTrimming.None;
                        break;
                }

                return textTrimming;
            }
        }
        #endregion // InitializeTextTrimmingInfo

        #region TextSmoothingMode

        /// <summary>
        /// Initializes the text smoothing mode for the graphics
        /// </summary>
        internal void InitializeTextSmoothingMode(NodeText n)
        {
            this.textSmoothingModeSetter.InitializeTextSmoothingMode(n);
        }
        #endregion // TextSmoothingMode

        #endregion Methods

        #region Dispose

        public void Dispose()
        {
            if (null != this.measureTextStringFormat)
            {
                this.measureTextStringFormat.Dispose();
                this.measureTextStringFormat = null;
            }

            if (this.graphics != null)
            {
                // The rendering hint is restored before the graphics is released, because the
                // graphics may be handed to other users afterwards.
                this.textSmoothingModeSetter.RestoreTextSomoothingMode();

                if (this.releaseGraphicsOnDispose)
                {
                    // Graphics obtained from the editor owner go back to that owner; otherwise, or
                    // if the owner is no longer an editor, they go back to DrawUtility's cache.
                    if (this.isGraphicsFromEditorOwner)
                    {
                        LinkEditorInfo editorInfo = this.owner as LinkEditorInfo;
                        if (null != editorInfo)
                        {
                            editorInfo.Owner.ReleaseCachedGraphics(this.graphics);
                            this.graphics = null;
                        }
                    }

                    if (null != this.graphics)
                        Infragistics.Win.DrawUtility.ReleaseCachedGraphics(this.graphics);
                }
                this.graphics = null;


                // Fonts created for nodes are disposed only here; the font caches are dropped at
                // the same time so no disposed font is handed out later.
                if (null != this.fontsToDispose)
                {
                    for (int i = this.fontsToDispose.Count - 1; i >= 0; i--)
                        this.fontsToDispose[i].Dispose();
                }
                this.fontsToDispose = null;
                this.fontCache = null;
                this.fontInvariantCache = null;
            }

            if (null != this.cachedFontDimensions)
            {
                foreach (System.Collections.Generic.KeyValuePair<System.Drawing.Font, FontDimensions> kvp in this.cachedFontDimensions)
                {
                    // Only fonts flagged as owned are disposed; borrowed fonts such as the base
                    // font remain valid.
                    if (kvp.Value.DisposeFont)
                        kvp.Key.Dispose();
                }
                this.cachedFontDimensions.Clear();
            }
        }
        #endregion // Dispose

        #region Properties

        internal System.Drawing.Font BaseFont
        {
            get { return this.baseFont; }
        }

        /// <summary>
        /// Gets the <see cref="System.Drawing.Graphics"/> object used for various calculations in the cache. If a graphics object was not explicitly passed into the constructor
        /// the object will be retrieved form the owner controls Hwnd.
        /// <para class="body">When <see cref="PositionElementsCache.Dispose"/> is called on the caching object a decision is made as to whether the
        /// graphics object should be released. If it was passed into the constructor it is not released. If the graphics object was retrieved
        /// from the owner control by the caching object it is released on dispose.</para>
        /// </summary>
        internal System.Drawing.Graphics Graphics
        {
            get { return this.graphics; }
        }

        /// <summary>
        /// Returns the original owner of this <see cref="PositionElementsCache"/>
        /// </summary>
        public IFormattedLinkLabelOwner Owner
        {
            get { return this.owner; }
        }

        #endregion Properties

        internal static System.Drawing.StringFormat CreateStringFormat(bool forDrawing)
        {
            // GenericTypographic is cloned so the shared static format is never modified.
            System.Drawing.StringFormat copy = (System.Drawing.StringFormat)
                System.Drawing.StringFormat.GenericTypographic.Clone();
            System.Drawing.StringFormatFlags flags = copy.FormatFlags |
                System.Drawing.StringFormatFlags.MeasureTrailingSpaces |
                System.Drawing.StringFormatFlags.NoWrap |
                System.Drawing.StringFormatFlags.NoClip;
            // LineLimit is cleared so partly visible lines are still measured.
            flags &= ~System.Drawing.StringFormatFlags.LineLimit;
            copy.FormatFlags = flags;
            copy.Alignment = System.Drawing.StringAlignment.Near;

            // We don't want to ever wrap at this point since we've already broken up
            // the text into parts that contain no newline characters, nor should they
            // contain any more words than will most likely fit onto their parent line
            copy.Trimming = System.Drawing.StringTrimming.None;

            return copy;
        }

        internal System.Drawing.StringFormat MeasureTextStringFormat
        {
            get
            {
                if (null == this.measureTextStringFormat)
                {
                    this.measureTextStringFormat = PositionElementsCache.CreateStringFormat(false);

                    if (this.isCreatedForEditInfoCaching)
                    {
                        this.cachedMeasureTextTextFormatFlags = PositionElementsCache.GetTextFormatFlags(this.measureTextStringFormat);
                        this.cachedMeasureTextUseGdi = this.UseGDIOrThemedHelper(this.measureTextStringFormat);
                    }
                }

                return this.measureTextStringFormat;
            }
        }

        /// <summary>
        /// Takes an existing <see cref="System.Drawing.CharacterRange"/> array <paramref name="arr"/> and returns a new
        /// array if the specified <paramref name="len"/> is different than the length of <paramref name="arr"/>. If the 
        /// specified <paramref name="len"/> is the same as the <paramref name="arr"/> length, <paramref name="arr"/> will be returned.
        /// </summary>
        private static System.Drawing.CharacterRange[] GetSubRangesHelper(System.Drawing.CharacterRange[] arr, int len)
        {
            if (len == arr.Length)
                return arr;

            System.Drawing.CharacterRange[] y = new System.Drawing.CharacterRange[len];
            for (int i = 0; i < y.Length; i++)
                y[i] = arr[i];

            return y;
        }

        internal void ReMeasureParts(string text, int[] parts, float[] widths, int partStartIndex, int partEndIndex, System.Drawing.Font font, out float lineHeight)
        {
            System.Drawing.RectangleF reMeasurableArea = new System.Drawing.RectangleF(0, 0, float.MaxValue, float.MaxValue);
            float maxLineHeight = 0;
            System.Drawing.Graphics graphics = this.Graphics;
            System.Drawing.StringFormat sf = this.MeasureTextStringFormat;

            System.Windows.Forms.TextFormatFlags textFormatFlags = this.GetMeasureTextTextFormatFlags();
            bool useGdi = this.GetMeasureTextUseGdi();

            // One range per part, capped at MAX_MEASURE_PARTS per MeasureCharacterRanges call;
            // parts holds one more entry than there are parts, so partEndIndex - partStartIndex +
            // 1 parts are measured. For example 70 parts are measured in batches of 32, 32 and 6.
            System.Drawing.CharacterRange[] ranges = new System.Drawing.CharacterRange[System.Math.Min(1 + partEndIndex - partStartIndex, MAX_MEASURE_PARTS)];

            // Setting a Measurable Character Range has a max length.  Because of this we need to 
            // break the measurement into a smaller set of ranges and method calls.
            for (int startIndex = 1 + partStartIndex; startIndex <= 1 + partEndIndex; /* handled in inner loop */)
            {
                // the offset of our character ranges
                int startOffset = parts[startIndex - 1];

                // reset the ranges
                int rangeIndex;

                // Each range is relative to startOffset because only the substring beginning at
                // that part is measured; e.g. parts {5, 9, 12} with startOffset 5 give ranges
                // (0,4) and (4,3).
                for (rangeIndex = 0; rangeIndex < ranges.Length && startIndex + rangeIndex <= 1 + partEndIndex; rangeIndex++)
                {
                    int currentIndex = parts[startIndex + rangeIndex - 1];
                    ranges[rangeIndex] = new System.Drawing.CharacterRange(
                        currentIndex - startOffset,
                        parts[startIndex + rangeIndex] - currentIndex);
                }

                // Handle ranges arrays that are shorter than expected (seen when trimming ranges so they don't include empty ranges)
                System.Drawing.CharacterRange[] rangesSubset = PositionElementsCache.GetSubRangesHelper(ranges, rangeIndex);
                if (null != rangesSubset && rangesSubset.Length > 0)
                {
                    // The measured substring ends where the last range ends, so text after the
                    // batch does not affect layout.
                    int measureLength = rangesSubset[rangesSubset.Length - 1].First + rangesSubset[rangesSubset.Length - 1].Length;
                    string textToMeasure = Parser.Substring(text, startOffset, measureLength);

                    System.Drawing.RectangleF[] rects;

                    if (useGdi)
                    {
                        rects = this.MeasureCharacterRangesGDI(textToMeasure, font, textFormatFlags, rangesSubset);
                    }
                    else
                    {
                        // append a visible character so that trailing whitespace is measured
                        if (Parser.IsWhiteSpace(textToMeasure, textToMeasure.Length - 1))
                            textToMeasure += "h";

                        // This changes the shared MeasureTextStringFormat; the ranges stay set
                        // after this call until another measurement replaces them.
                        sf.SetMeasurableCharacterRanges(rangesSubset);
                        System.Drawing.Region[] regions = graphics.MeasureCharacterRanges(textToMeasure, font, reMeasurableArea, sf);
                        rects = new System.Drawing.RectangleF[regions.Length];
                        for (rangeIndex = 0; rangeIndex < regions.Length; rangeIndex++)
                        {
                            System.Drawing.Region r = regions[rangeIndex];
                            rects[rangeIndex] = r.GetBounds(graphics);
                            r.Dispose();
                        }

                        // GDI+ regions are sorted by X because the widths below are derived from
                        // running right edges, which assumes ranges in left-to-right order.
                        rects = System.Linq.Enumerable.ToArray<System.Drawing.RectangleF>(System.Linq.Enumerable.OrderBy<System.Drawing.RectangleF, float>(rects, delegate(System.Drawing.RectangleF a) { return a.X; }));
                    }

                    float summedWidth = 0;
                    for (rangeIndex = 0; rangeIndex < rects.Length; rangeIndex++)
                    {
                        System.Drawing.RectangleF rect = rects[rangeIndex];
                        // Each width is the gap between this range's right edge and the sum of
                        // earlier widths, so rounding in one range is absorbed by the next.
                        float currentWidth = rect.Right - summedWidth;

                        // The width of a range that didn't measure to a whitespace character
                        // may be reported as 0 - this results in the height of the range not
                        // being incorporated into the lineheight and having characters in that
                        // line being clipped during paint.  Make sure that the width of such a
                        // range is estimated from the characters in the previous ranges.
                        if (currentWidth <= 0 && rangeIndex == rects.Length - 1)
                        {
                            if (rangeIndex > 0)
                                currentWidth = summedWidth / (ranges[rangeIndex].First - ranges[0].First);

                            if (currentWidth <= 0)
                                currentWidth = font.Height / 2.5f;
                        }

                        // Widths are written back at the part's absolute index, so a batch only
                        // overwrites its own slots of the caller's array.
                        widths[startIndex + rangeIndex - 1] = currentWidth;
                        summedWidth += currentWidth;
                        maxLineHeight = System.Math.Max(maxLineHeight, rect.Height);
                    }
                }

                // The outer loop advances by the full batch size; if the last batch was short this
                // overshoots past partEndIndex and ends the loop.
                startIndex += ranges.Length;
            }

            lineHeight = maxLineHeight;
        }

        /// <summary>
        /// Measures the width of each part in the string given the specified font.
        /// </summary>
        /// <param name="text">Text which specified parts are contained within</param>
        /// <param name="parts">Start indexes of text parts. One more than the number of parts</param>
        /// <param name="font"><see cref="System.Drawing.Font"/> to be used for measurement</param>
        /// <param name="lineHeight">Height of the tallest measured part</param>
        internal float[] MeasureParts(string text, int[] parts, System.Drawing.Font font, out float lineHeight)
        {
            // Requires parts to have at least two entries; the result has one width per part.
            float[] widths = new float[parts.Length - 1];
            this.ReMeasureParts(text, parts, widths, 0, parts.Length - 2, font, out lineHeight);
            return widths;
        }

        #region MeasurementHelpers

        internal GdiDrawStringFlags GetGDIDrawStringFlags()
        {
            return PositionElementsCache.GetGDIDrawStringFlags(this.Owner);
        }

        internal bool UseGDIOrThemedHelper()
        {
            return this.GetMeasureTextUseGdi();
        }

        internal bool UseGDIOrThemedHelper(System.Drawing.StringFormat sf)
        {
            return UseGDIOrThemedHelper(this.GetGDIDrawStringFlags(), sf);
        }

        internal static bool UseGDIOrThemedHelper(FormattedTextUIStateInfo info, System.Drawing.StringFormat sf)
        {
            return UseGDIOrThemedHelper(PositionElementsCache.GetGDIDrawStringFlags(info.Owner), sf);
        }

        internal static bool UseGDIOrThemedHelper(GdiDrawStringFlags gdiDrawStringFlags, System.Drawing.StringFormat sf)
        {
            // GDI or themed measuring is used whenever GDI+ is not chosen for the flags and
            // format, or themed text is requested.
            return !DrawUtility.UseGDIPlusHelper(gdiDrawStringFlags, sf) || UseThemedText(gdiDrawStringFlags);
        }

        internal static GdiDrawStringFlags GetGDIDrawStringFlags(IFormattedLinkLabelOwner owner)
        {
            return owner.GdiDrawStringFlags;
        }

        internal bool UseThemedText()
        {
            if (null != this.cachedUseThemedText)
                return this.cachedUseThemedText.Value;

            bool value = PositionElementsCache.UseThemedText(this.owner);

            // The themed choice is kept only for edit-info caching; otherwise it is rechecked on
            // every call.
            if (this.isCreatedForEditInfoCaching)
            {
                this.cachedUseThemedText = value;
            }

            return value;
        }

        internal static bool UseThemedText(IFormattedLinkLabelOwner owner)
        {
            // Themed text is used only on Vista or later, and only with Themed or ThemedWithGlow
            // flags.
            if (Utilities.IsVista == false)
                return false;

            GdiDrawStringFlags gdiDrawStringFlags = PositionElementsCache.GetGDIDrawStringFlags(owner);

            return (0 != (GdiDrawStringFlags.Themed & gdiDrawStringFlags)
                 || 0 != (GdiDrawStringFlags.ThemedWithGlow & gdiDrawStringFlags));
        }

        internal static bool UseThemedText(GdiDrawStringFlags flags)
        {
            return (0 != (GdiDrawStringFlags.Themed & flags)
                 || 0 != (GdiDrawStringFlags.ThemedWithGlow & flags));
        }

        #endregion MeasurementHelpers

        /// <summary>
        /// Returns the trimmed <see cref="System.Windows.Forms.TextFormatFlags"/> based on the specified <paramref name="sf"/>
        /// </summary>
        internal static System.Windows.Forms.TextFormatFlags GetTextFormatFlags(System.Drawing.StringFormat sf)
        {
            const
                System.Windows.Forms.TextFormatFlags MASK = ~(
                System.Windows.Forms.TextFormatFlags.WordBreak |
                System.Windows.Forms.TextFormatFlags.WordEllipsis |
                System.Windows.Forms.TextFormatFlags.LeftAndRightPadding
                );
            System.Windows.Forms.TextFormatFlags textFormatFlags =
                DrawUtility.TextFormatFlagsFromStringFormat(sf) & MASK;
            // Wrapping, word ellipsis and padding are removed and clipping disabled so
            // TextRenderer widths match the unwrapped GDI+ measurement.
            textFormatFlags |= System.Windows.Forms.TextFormatFlags.NoClipping | System.Windows.Forms.TextFormatFlags.NoPadding;
            return textFormatFlags;
        }

        internal System.Drawing.SizeF MeasureTextGDIOrThemed(string text, System.Drawing.Font font)
        {
            return this.MeasureTextGDIOrThemed(text, font, this.GetMeasureTextTextFormatFlags());
        }

        private System.Drawing.SizeF MeasureTextGDIOrThemed(string text, System.Drawing.Font font, System.Windows.Forms.TextFormatFlags textFormatFlags)
        {
            // The themed path is skipped for the single ellipsis string, which always goes through
            // TextRenderer.
            if (this.UseThemedText() && "…" != text)
            {
                try
                {
                    System.Security.Permissions.SecurityPermission unmanagedCodePermission = new System.Security.Permissions.SecurityPermission(
                        System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);
                    // The assert is reverted right after the handles are obtained, so native
                    // drawing calls below run without it.
                    if (Infragistics.Win.Utilities.CanAssert)
                        unmanagedCodePermission.Assert();
                    // The HDC, the selected HFONT and the created font handle are released in
                    // reverse order below; an exception thrown between GetHdc and
                    // ReleaseGraphicsHdc is not caught unless it is a SecurityException.
                    System.IntPtr hdc = this.graphics.GetHdc();
                    System.IntPtr hfont = font.ToHfont();
                    System.IntPtr hOldFnt = Infragistics.Win.NativeWindowMethods.SelectObject(hdc, hfont);
                    System.Security.CodeAccessPermission.RevertAssert();

                    const uint DTT_CALCRECT = 0x00000008;

                    const uint DT_CALCRECT = 0x00000400;
                    const uint DT_LEFT = 0x00000000;
                    const uint DT_WORDBREAK = 0x00000010;
                    const uint DT_NOPREFIX = 0x00000800;
                    const uint DT_NOCLIP = 0x00000100;

                    uint flags = DTT_CALCRECT | DT_CALCRECT | DT_LEFT | DT_WORDBREAK | DT_NOPREFIX | DT_NOCLIP;

                    System.Windows.Forms.VisualStyles.VisualStyleRenderer vsr = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.Window.Caption.Active);
                    Infragistics.Win.NativeWindowMethods.RECT rect = new Infragistics.Win.NativeWindowMethods.RECT(0, 0, 0, 0);
                    Infragistics.Win.NativeWindowMethods.RECT textExtent;
                    Infragistics.Win.NativeWindowMethods.GetThemeTextExtentApi(vsr.Handle, hdc, 1, 0, text, text.Length, flags, ref rect, out textExtent);

                    Infragistics.Win.NativeWindowMethods.SelectObject(hdc, hOldFnt);
                    Infragistics.Win.NativeWindowMethods.DeleteObject(hfont);

                    Infragistics.Win.Utilities.ReleaseGraphicsHdc(this.graphics, hdc);

                    // The extent is returned as computed by the theme API; it is not cached,
                    // unlike the GDI path used for edit-info caching.
                    return new System.Drawing.SizeF(textExtent.right - textExtent.left, textExtent.bottom - textExtent.top);
                }
                catch (System.Security.SecurityException)
                {
                    // If unmanaged code permission is denied, measurement falls back to GDI so a
                    // result is still produced.
                    return  MeasureTextGDI(text, font, textFormatFlags);
                }
            }
            else
                return MeasureTextGDI(text, font, textFormatFlags);
        }

        private System.Drawing.RectangleF[] MeasureCharacterRangesGDI(string text, System.Drawing.Font font, System.Windows.Forms.TextFormatFlags textFormatFlags, System.Drawing.CharacterRange[] ranges)
        {
            System.Drawing.RectangleF[] rects = new System.Drawing.RectangleF[ranges.Length];
            float x = 0F;
            for (int i = 0; i < ranges.Length; i++)
            {
                System.Drawing.CharacterRange range = ranges[i];
                int first = range.First;
                System.Drawing.SizeF size;
                // A range starting past the end of the text yields an empty size; one that runs
                // past the end is clipped, and a negative length becomes 0.
                if (first <= text.Length)
                {
                    int length = range.Length;
                    if (first + length > text.Length)
                        length = text.Length - first;

                    length = System.Math.Max(length, 0);

                    string textToMeasure = text.Substring(first, length);
                    size = this.MeasureTextGDIOrThemed(textToMeasure, font, textFormatFlags);
                }
                else
                    size = System.Drawing.SizeF.Empty;

                // Rectangles are laid end to end from x = 0, so each Right matches the running sum
                // that ReMeasureParts expects.
                rects[i] = new System.Drawing.RectangleF(x, 0F, size.Width, size.Height);
                x += size.Width;
            }
            return rects;
        }

        internal static float FONT_VARIANT_POSITION_SIZE_PERCENTAGE = 0.66f;
        internal static float FONT_VARIANT_POSITION_SUBSCRIPT_OFFSET_PERCENTAGE = 0.141f; // 93/660  (93 is actually 94)
        internal static float FONT_VARIANT_POSITION_SUPERSCRIPT_OFFSET_PERCENTAGE = 0.330f;

        private System.Drawing.Size MeasureTextGDI(string text, System.Drawing.Font font, System.Windows.Forms.TextFormatFlags textFormatFlags)
        {
            // all the text that is laid out for us to measure will extend in the Horizontal direction

            System.Drawing.Size proposedSize = new System.Drawing.Size(int.MaxValue, int.MaxValue);
            
            // If we're not laying out the text for an editor, there is no need to 
            // place it in a dictionary, it's free to call MeasureText.
            if (!this.isCreatedForEditInfoCaching)
            {
                return System.Windows.Forms.TextRenderer.MeasureText(
                    this.Graphics,
                    text,
                    font,
                    proposedSize,
                    textFormatFlags);
            }
            else
            {
                // The key compares the font by Font.Equals, so equal fonts that are separate
                // instances share one cached size.
                MeasureTextCacheInfo info = new MeasureTextCacheInfo(text, font, textFormatFlags);
                System.Drawing.Size measuredSize;
                if (!this.cacheMeasuredText.TryGetValue(info, out measuredSize))
                {
                    measuredSize = System.Windows.Forms.TextRenderer.MeasureText(
                    this.Graphics,
                    text,
                    font,
                    proposedSize,
                    textFormatFlags);
                    this.cacheMeasuredText[info] = measuredSize;
                }
                return measuredSize;
            }
        }

        internal static bool AdjustFontSizeForSubOrSuperScript(VerticalAlignment verticalAlignment, float originalFontSize, float baseFontSize, out float adjustedFontSize)
        {
            switch (verticalAlignment)
            {
                case VerticalAlignment.Sub:
                case VerticalAlignment.Super:
                    {
                        float currentFontSize = originalFontSize;
                        if (0 == currentFontSize)
                            currentFontSize = baseFontSize;

                        // Sub and superscript fonts are 66% of the size, rounded up, with at least
                        // 0.1; e.g. 10pt gives 6.6, then 7. A size of 0 uses the base font size
                        // instead.
                        double value = currentFontSize * (double)PositionElementsCache.FONT_VARIANT_POSITION_SIZE_PERCENTAGE;
                        value = System.Math.Ceiling(value); // round up to keep under our desired font size
                        value = System.Math.Max(0.1f, value);
                        adjustedFontSize = (float)value;
                        return true;
                    }

                case VerticalAlignment.Default:
                case VerticalAlignment.Top:
                case VerticalAlignment.Bottom:
                case VerticalAlignment.Middle:
                default:
                    {
                        adjustedFontSize = originalFontSize;
                        return false;
                    }
            }
        }

        internal struct TextSmoothingModeSetter
        {
            private NodeText lastNode;
            private System.Drawing.Text.TextRenderingHint origTextRenderingHint;
            private bool restoreTextRenderingHint;
            private TextSmoothingMode lastTextSmoothingMode;
            private TextSmoothingMode editorTextSmoothingMode;
            private System.Drawing.Graphics graphics;

            internal TextSmoothingModeSetter(IFormattedLinkLabelOwner owner, System.Drawing.Graphics g)
            {
                this.graphics = g;
                this.lastNode = null;
                this.origTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                this.restoreTextRenderingHint = false;
                this.lastTextSmoothingMode = TextSmoothingMode.Default;
                LinkEditorInfo ownerInfo = owner as LinkEditorInfo;
                this.editorTextSmoothingMode = ownerInfo != null ? ownerInfo.Editor.TextSmoothingMode : TextSmoothingMode.Default;
            }

            internal void InitializeTextSmoothingMode(NodeText n)
            {
                // The smoothing mode is resolved only when the node changes, so repeated calls for
                // the same node cost nothing.
                if (object.ReferenceEquals(this.lastNode, n) == false)
                {
                    this.lastNode = n;
                    TextSmoothingMode mode = n.TextSmoothingMode;
                    if (TextSmoothingMode.Default == mode)
                        mode = this.editorTextSmoothingMode;

                    this.InitializeTextSmoothingMode(mode);
                }
            }

            private void InitializeTextSmoothingMode(TextSmoothingMode mode)
            {
                if (this.lastTextSmoothingMode != mode)
                {
                    // The graphics' original hint is captured only once, on the first non-default
                    // mode, so a later restore returns to the hint present before any change.
                    if (false == this.restoreTextRenderingHint)
                    {
                        // we don't need to restore the text rendering hint if it was set to default or we want to keep what the system is using
                        if (TextSmoothingMode.Default == mode || TextSmoothingMode.SystemSettings == mode)
                            return;

                        // we will set the text rendering hint, and plan on restoring with RestoreTextSomoothingMode()
                        this.origTextRenderingHint = this.graphics.TextRenderingHint;
                        this.restoreTextRenderingHint = true;
                    }

                    this.lastTextSmoothingMode = mode;
                    if (null != this.graphics)
                        this.graphics.TextRenderingHint = (TextSmoothingMode.AntiAlias == mode) ? System.Drawing.Text.TextRenderingHint.AntiAlias : this.origTextRenderingHint;
                }
            }

            public void RestoreTextSomoothingMode()
            {
                // Restores only if a hint was actually changed; graphics that were never altered
                // are left untouched.
                if (this.restoreTextRenderingHint && null != this.graphics)
                    this.graphics.TextRenderingHint = this.origTextRenderingHint;
            }
        }

        private class MeasureTextCacheInfo
        {
            private System.Drawing.Font font;
            private string text;
            private System.Windows.Forms.TextFormatFlags textFormatFlags;

            public MeasureTextCacheInfo(string text, System.Drawing.Font font, System.Windows.Forms.TextFormatFlags textFormatFlags)
            {
                this.text = text;
                this.font = font;
                this.textFormatFlags = textFormatFlags;
            }

            public override bool Equals(object obj)
            {
                MeasureTextCacheInfo other = obj as MeasureTextCacheInfo;
                if (null == other)
                {
                    return false;
                }

                if (this.text != other.text)
                {
                    return false;
                }
                if (this.textFormatFlags != other.textFormatFlags)
                {
                    return false;
                }
                if (!this.font.Equals(other.font))
                {
                    return false;
                }

                return true;
            }

            public override int GetHashCode()
            {
                return text.GetHashCode() ^ this.textFormatFlags.GetHashCode() ^ font.GetHashCode();
            }
        }

        /// <summary>
        /// Measures the portion of the specified <paramref name="text"/> starting at <paramref name="startIndex"/>
        /// with the given <paramref name="length"/> using the specified font.
        /// </summary>
        internal System.Drawing.SizeF MeasureText(string text, int startIndex, int length, System.Drawing.Font font)
        {
            // Longer text is measured in chunks of at most MAX_MEASURECHARACTERRANGES_LENGTH
            // characters; widths are added and the tallest height kept. For example 70000
            // characters are measured as 32000, 32000 and 6000.
            if (length > MAX_MEASURECHARACTERRANGES_LENGTH)
            {
                // if the length is too long return the combined measurements of the substrings
                System.Drawing.SizeF result = System.Drawing.SizeF.Empty;
                for (int remainingLength = length, curOffset = startIndex; remainingLength > 0; )
                {
                    int lengthToMeasure = System.Math.Min(remainingLength, PositionElementsCache.MAX_MEASURECHARACTERRANGES_LENGTH);
                    System.Drawing.SizeF rangeSize = this.MeasureText(text, curOffset, lengthToMeasure, font);
                    curOffset += lengthToMeasure;
                    remainingLength -= lengthToMeasure;

                    result.Width += rangeSize.Width;
                    result.Height = System.Math.Max(result.Height, rangeSize.Height);
                }

                return result;
            }

            System.Drawing.SizeF s = System.Drawing.SizeF.Empty;
            text = Parser.Substring(text, startIndex, length);
            if (text.Length > 0)
            {
                System.Drawing.CharacterRange[] ranges = new System.Drawing.CharacterRange[] { new System.Drawing.CharacterRange(0, text.Length) };
                System.Drawing.StringFormat sf = this.MeasureTextStringFormat;

                System.Windows.Forms.TextFormatFlags textFormatFlags = this.GetMeasureTextTextFormatFlags();
                bool useGdi = this.GetMeasureTextUseGdi();

                if (useGdi)
                {
                    return this.MeasureTextGDIOrThemed(text, font, textFormatFlags);
                }

                // trailing whitespace needs a following character to be measured
                if (Parser.IsWhiteSpace(text, text.Length - 1))
                {
                    // The added character gets its own range so that the first range's bounds
                    // include the trailing whitespace.
                    text += "W"; // want to measure text so we get a valid range
                    ranges = new System.Drawing.CharacterRange[] { ranges[0], new System.Drawing.CharacterRange(text.Length - 1, 1) };
                }

                sf.SetMeasurableCharacterRanges(ranges);

                System.Drawing.RectangleF rect = new System.Drawing.RectangleF(0, 0, float.MaxValue, float.MaxValue);

                System.Drawing.Region[] regions = this.Graphics.MeasureCharacterRanges(text, font, rect, sf);

                // clear out the char ranges for this shared object so we don't impact others
                sf.SetMeasurableCharacterRanges(new System.Drawing.CharacterRange[] { });

                System.Drawing.Region region = regions != null && regions.Length > 0 ? regions[0] : null;
                if (null != region)
                {
                    s = region.GetBounds(this.Graphics).Size;
                    region.Dispose();

                    if (regions.Length > 1)
                    {
                        for (int i = 1; i < regions.Length; i++)
                            regions[i].Dispose();
                    }
                }
                else
                {
                    // Use the same string format we passed to the MeasureCharacterRanges method.
                    s = DrawUtility.MeasureString(this.Graphics, text, font,
                        new System.Drawing.SizeF(float.MaxValue, float.MaxValue),
                        sf
                    );
                }
            }
            return s;
        }

        internal System.Drawing.Rectangle MeasurePart(string text, int index, int length, System.Drawing.Font font)
        {
            // Only the first MAX_MEASURECHARACTERRANGES_LENGTH characters can be measured, so both
            // the length and the text are cut to that limit.
            length = System.Math.Min(length, MAX_MEASURECHARACTERRANGES_LENGTH);

            // we can only measure the characters we're supposed to measure
            if (text.Length > MAX_MEASURECHARACTERRANGES_LENGTH)
                text = text.Substring(0, MAX_MEASURECHARACTERRANGES_LENGTH);

            int[] parts;
            int offset;
            // parts splits the text so the requested span is its own part; offset selects that
            // part's width. For example index 3 and length 4 on 10 characters give parts {0, 3, 7,
            // 10}, offset 1.
            if (0 == index && length == text.Length)
            {
                parts = new int[] { 0, text.Length };
                offset = 0;
            }
            else if (0 == index)
            {
                parts = new int[] { 0, length, text.Length };
                offset = 0;
            }
            else
            {
                parts = new int[] { 0, index, index + length, text.Length };
                offset = 1;
            }

            float lineHeight;
            float[] widths = this.MeasureParts(text, parts, font, out lineHeight);

            return new System.Drawing.Rectangle(
                offset > 0 ? (int)widths[0] : 0, 0,
                (int)System.Math.Round(widths[offset]),
                (int)System.Math.Round(lineHeight));
        }

        internal int MeasureCaretLocation(string text, int caretLocation, System.Drawing.Font font)
        {
            // The caret x is the right edge of the text before the caret, measured on its own;
            // position 0 is always 0.
            if (caretLocation != 0)
                return this.MeasurePart(text, 0, caretLocation, font).Right;

            return 0;
        }

        internal int GetClosestCaretLocation(string text, System.Drawing.Font font, int caretLocationX)
        {
            // Binary search over caret indices 0 through text.Length; an exact width match returns
            // immediately, otherwise the nearest index seen wins, and ties keep the earlier one.
            if (0 == caretLocationX || 0 == text.Length)
                return 0;

            // determine the caret location based on index
            int low = 0;
            int high = text.Length;
            int result = -1;
            int distanceToResult = 0;
            while (low <= high)
            {
                int mid = (low + high) / 2;

                int width = this.MeasureCaretLocation(text, mid, font);
                if (width > caretLocationX)
                    high = mid - 1;
                else if (width < caretLocationX)
                    low = mid + 1;
                else
                {
                    return mid;
                }

                // determine the closest
                int currentDistance = System.Math.Abs(caretLocationX - width);
                if (result < 0 || currentDistance < distanceToResult)
                {
                    result = mid;
                    distanceToResult = currentDistance;
                }
            }

            return result;
        }

        #region EditInfo

        internal FormattedTextEditInfo EditInfo
        {
            get { return this.editInfo; }
        }

        #endregion EditInfo

        #region ResolveAppearance

        internal void ResolveAppearanceHelper(NodeBase node, ref AppearanceData appData, ref AppearancePropFlags flags, bool honorFontVariantPosition = true)
        {
            // Sub or superscript sizing only applies when the caller's flags requested
            // FontVariantPositionAdjusted before resolution.
            bool originalHonorFontVariant = AppearancePropFlags.FontVariantPositionAdjusted == (AppearancePropFlags.FontVariantPositionAdjusted & flags);

            ResolveAppearanceContext context = new ResolveAppearanceContext(this.Owner, this.BaseFont);

            context.flags = flags;

            node.ResolveAppearance(ref appData, ref context);
            // Node values take precedence; defaults from the owner fill in only properties the
            // node left unresolved.
            AppearanceData.Merge(ref appData, ref this.DefaultAppearanceData, ref context.flags);
            flags = context.flags;

            // We need to modify the size of the font when it is a sub/superscript since this isn't
            // a property that is maintained through the appearance merging.
            // The font variant position is not honored when called from the font cache logic
            // that doesn't want the smaller font data of the font variant position.
            if (honorFontVariantPosition && originalHonorFontVariant)
            {
                float originalFontSize = appData.FontData.SizeInPoints;
                float baseFontSize = this.BaseFont.SizeInPoints;
                float adjustedFontSize;
                if (PositionElementsCache.AdjustFontSizeForSubOrSuperScript(node.VerticalAlignmentResolved, originalFontSize, baseFontSize, out adjustedFontSize))
                    appData.FontData.SizeInPoints = adjustedFontSize;
            }
        }

        #endregion ResolveAppearance

        #region GetFont

        internal System.Drawing.Font GetFont(NodeBase node, bool honorFontVariantPosition = true)
        {
            bool fontIsTemporary = false;
            
            // We really have two caches here - one that honors font variant positions, and one that doesn't
            // We need to cache the latter so that we don't have to call ResolveAppearance again, even though
            // we don't need the font
            System.Drawing.Font font;
            // Two caches are kept because the same node resolves to different sizes depending on
            // whether sub or superscript shrinking applies.
            System.Collections.Generic.Dictionary<NodeBase, System.Drawing.Font> fontCache = honorFontVariantPosition ? this.FontCache : this.FontInvariantCache;

            if (!fontCache.TryGetValue(node, out font))
            {
                AppearanceData appData = new AppearanceData();

                AppearancePropFlags flags = AppearancePropFlags.FontData;

                this.ResolveAppearanceHelper(node, ref appData, ref flags, honorFontVariantPosition);
                font = this.BaseFont;
                

                System.Drawing.Font tempFont = appData.CreateFont(font);
                if (null != tempFont)
                {
                    font = tempFont;
                    fontIsTemporary = true;
                }

                // Both the base font and created fonts are cached; only created fonts are queued
                // for disposal.
                fontCache[node] = font;
            }

            // fontIsTemporary is set only on a cache miss, so each created font is queued for
            // disposal exactly once.
            if (fontIsTemporary)
            {
                this.FontsToDispose.Add(font);
            }

            return font;
        }

        internal int GetFontHeight(System.Drawing.Font font)
        {
            // The height is rounded up so text lines are never shorter than the font needs.
            return (int)System.Math.Ceiling(font.GetHeight(this.Graphics));
        }

        internal int GetFontHeight(NodeBase node)
        {
            System.Drawing.Font font = this.GetFont(node, true);
            int value = this.GetFontHeight(font);

            return value;
        }

        private System.Collections.Generic.List<System.Drawing.Font> FontsToDispose
        {
            get
            {
                if (null == this.fontsToDispose)
                {
                    this.fontsToDispose = new System.Collections.Generic.List<System.Drawing.Font>();
                }

                return this.fontsToDispose;
            }
        }

        /// <summary>
        /// Gets a dictionary of fonts to NodeBases that resolve to the specified font
        /// </summary>
        private System.Collections.Generic.Dictionary<NodeBase, System.Drawing.Font> FontCache
        {
            get
            {
                if (null == this.fontCache)
                    this.fontCache = new System.Collections.Generic.Dictionary<NodeBase, System.Drawing.Font>();

                return this.fontCache;
            }
        }

        /// <summary>
        /// Gets a dictionary of fonts to NodeBases that resolve to the specified font
        /// </summary>
        private System.Collections.Generic.Dictionary<NodeBase, System.Drawing.Font> FontInvariantCache
        {
            get
            {
                if (null == this.fontInvariantCache)
                    this.fontInvariantCache = new System.Collections.Generic.Dictionary<NodeBase, System.Drawing.Font>();

                return this.fontInvariantCache;
            }
        }
        #endregion GetFont

        /// <summary>
        /// Gets a collection of <see cref="PositionElementsCache.FontDimensions"/> keyed by their specified <see cref="System.Drawing.Font"/>
        /// </summary>
        public System.Collections.Generic.Dictionary<System.Drawing.Font, PositionElementsCache.FontDimensions> CachedFontDimensions
        {
            get { return this.cachedFontDimensions; }
        }

        /// <summary>
        /// Provides the ascent, descent, and total height of the specified <see cref="System.Drawing.Font"/>
        /// </summary>
        internal class FontDimensions
        {
            private int ascent;
            private int descent;
            private bool disposeFont;
            private int height;

            /// <summary>
            /// Initializes a new <see cref="FontDimensions"/>
            /// </summary>
            public FontDimensions(int height, int descent, int ascent, bool disposeFont)
            {
                this.height = height;
                this.descent = descent;
                this.ascent = ascent;
                this.disposeFont = disposeFont;
            }

            /// <summary>
            /// Gets the distance between the baseline and the top of the tallest character in the <see cref="System.Drawing.Font"/>
            /// </summary>
            public int Ascent
            {
                get { return this.ascent; }
            }

            /// <summary>
            /// Gets the distance between the baseline and the bottom of the character with the largest descent in the <see cref="System.Drawing.Font"/>
            /// </summary>
            public int Descent
            {
                get { return this.descent; }
            }

            /// <summary>
            /// Gets a value indicating whether the associated font needs to be disposed
            /// </summary>
            public bool DisposeFont
            {
                get { return this.disposeFont; }
            }

            /// <summary>
            /// Gets the total unit height of the <see cref="System.Drawing.Font"/>
            /// </summary>
            public int Height
            {
                get { return this.height; }
            }
        }

        /// <summary>
        /// When built for edit-info caching this always returns the flags captured on first access
        /// to MeasureTextStringFormat, so later changes to that format or the owner do not alter
        /// them; reading the property first is what populates the cached value.
        /// </summary>
        private System.Windows.Forms.TextFormatFlags GetMeasureTextTextFormatFlags()
        {
            System.Drawing.StringFormat sf = this.MeasureTextStringFormat;

            // Since we cache this we should always use the cached value if we are supposed to
            if (this.isCreatedForEditInfoCaching)
                return this.cachedMeasureTextTextFormatFlags;

            return PositionElementsCache.GetTextFormatFlags(sf);
        }

        /// <summary>
        /// Same rule as the flags: for edit-info caching the GDI choice is frozen when the string
        /// format is first created, otherwise it is recomputed on each call from the owner's
        /// current GdiDrawStringFlags.
        /// </summary>
        public bool GetMeasureTextUseGdi()
        {
            System.Drawing.StringFormat sf = this.MeasureTextStringFormat;

            // Since we cache this we should always use the cached value if we are supposed to
            if (this.isCreatedForEditInfoCaching)
                return this.cachedMeasureTextUseGdi;

            return this.UseGDIOrThemedHelper(sf);
        }

        public bool IsCreatedForEditInfoCaching
        {
            get { return this.isCreatedForEditInfoCaching; }
        }
    }
}
