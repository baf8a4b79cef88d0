/*
 * Adapts a FormattedTextEditInfo to ISpellCheckTarget so a spell checker can work on plain text.
 * VerifyCache flattens the node tree into a string: text nodes as-is, line breaks as
 * Parser.NEW_LINE, and non-formatting nodes with prefix caret positions as a space. It also builds
 * two index maps between caret positions and that string, rebuilding only when CaretInfoCache
 * reports a different version. Public members that take or return character indexes convert
 * through MapToCaret or MapToRaw, which verify the cache first. They then delegate geometry,
 * selection, replacement and undo to the edit info.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
    using Infragistics.Win.UltraWinSpellChecker;
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class SpellCheckerTarget : ISpellCheckTarget
    {
        /// <summary>
        /// m_mapToCaret is indexed by text index and yields a caret position; m_mapToRaw does the
        /// reverse. Both are rebuilt together in VerifyCache.
        /// </summary>
        private int[] m_mapToCaret;
        private int[] m_mapToRaw;
        private string m_text;
        private FormattedTextEditInfo editInfo;
        /// <summary>
        /// Holds the CaretInfoCache version the maps were built for; it is -1 before the first
        /// build.
        /// </summary>
        private int verifiedVersion;
        public event EventHandler ControlPaint;
        public event Infragistics.Win.UltraWinSpellChecker.ScrolledEventHandler Scrolled;
        public event EventHandler TextChanged;

        internal SpellCheckerTarget(FormattedTextEditInfo editInfo)
        {
            this.verifiedVersion = -1;
            Utilities.VerifyNonNull(editInfo);
            this.editInfo = editInfo;
        }

        /// <summary>
        /// Replaces each gap entry with the last non-gap value before it, or with initialFillValue
        /// for leading gaps. Example: [-1, 3, -1, -1, 5] with initial value 0 becomes [0, 3, 3, 3,
        /// 5].
        /// </summary>
        private static void FillGaps(int[] arr, int gapIndicatorValue, int initialFillValue)
        {
            int fillValue = initialFillValue;
            for (int i = 0; i < arr.Length; i++)
            {
                int value = arr[i];
                if (value == gapIndicatorValue)
                {
                    arr[i] = fillValue;
                    continue;
                }
                fillValue = value;
            }
        }

        /// <summary>
        /// Returns the smallest absolute caret position among the elements kept by the viewport
        /// filter, or 0 if there are none. When onlyTextCaretPositions is true, only text sections
        /// count. The cache is disposed only when CreatePositionElementsCache reports that this
        /// call owns it.
        /// </summary>
        internal int GetFirstVisibleCaretPosition(bool onlyTextCaretPositions)
        {
            FormattedTextEditInfo editInfo = this.editInfo;
            System.Collections.Generic.IEnumerable<UIElement> elemsWithCaretRanges = editInfo.ElemsWithCaretRanges;
            FormattedTextEditInfo.FilterVerticallyConainedElements filter = new FormattedTextEditInfo.FilterVerticallyConainedElements(editInfo.ViewPort, true);
            FormattedTextUtils.MeetsCriteriaEnumerable<UIElement> source = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(elemsWithCaretRanges, filter);
            bool disposeOfCacheOnExit = false;
            PositionElementsCache cache = editInfo.CreatePositionElementsCache(out disposeOfCacheOnExit);
            try
            {
                int firstCaretPosition = -1;
                foreach (SectionUIElement element in source)
                {
                    if (!onlyTextCaretPositions || (element is TextSectionUIElement))
                    {
                        // An element's CaretRange is relative to its node, so the node's caret
                        // start is added to get an absolute position; negative results are
                        // ignored.
                        int caretPosition = element.CaretRange.Start + editInfo.GetNodeCaretStartPosition(element.Node);
                        if (caretPosition >= 0)
                        {
                            if (firstCaretPosition >= 0)
                            {
                                if (caretPosition < firstCaretPosition)
                                {
                                    firstCaretPosition = caretPosition;
                                }
                            }
                            else
                            {
                                firstCaretPosition = caretPosition;
                            }
                        }
                    }
                }
                // If nothing qualified, firstCaretPosition is still -1 and Max turns it into 0.
                return Math.Max(0, firstCaretPosition);
            }
            finally
            {
                if (disposeOfCacheOnExit)
                {
                    cache.Dispose();
                }
            }
        }

        public int GetBaselineOffsetAtCharIndex(int characterPosition)
        {
            int textBaseLine;
            this.GetCharRect(characterPosition, out textBaseLine);
            // textBaseLine is the rect height minus the font descent. Example: height 16 and
            // descent 4 give 12, so this returns 13.
            return (textBaseLine + 1);
        }

        public int GetCharIndexFromPoint(Point location)
        {
            FormattedTextEditInfo editInfo = this.editInfo;
            // The mouse point becomes a caret position, which is then converted to a text index
            // for the spell checker.
            int caret = editInfo.GetCaretPositionFromMouseLocation(location);
            return this.MapToRaw(caret);
        }

        /// <summary>
        /// Maps the text index to a caret position and finds the section element containing it. It
        /// converts the position to one relative to that element's node and asks the element for
        /// the selection rect of one caret position. That rect is shifted by the element's
        /// location, and the baseline is set to the rect height minus the font descent. If no
        /// element with a node is found, or the relative position is negative, it returns
        /// Rectangle.Empty with a baseline of 0.
        /// </summary>
        private Rectangle GetCharRect(int characterPosition, out int textBaseLine)
        {
            textBaseLine = 0;
            Rectangle charRect = Rectangle.Empty;
            FormattedTextEditInfo editInfo = this.editInfo;
            int caretPosition = this.MapToCaret(characterPosition);
            SectionUIElement elementContainingCaretPosition = editInfo.GetElementContainingCaretPosition(caretPosition, false);
            if ((elementContainingCaretPosition != null) && (elementContainingCaretPosition.Node != null))
            {
                bool disposeOfCacheOnExit = false;
                PositionElementsCache cache = editInfo.CreatePositionElementsCache(out disposeOfCacheOnExit);
                Font font = null;
                PositionElementsInfo info = new PositionElementsInfo(cache, null);
                try
                {
                    caretPosition -= editInfo.GetNodeCaretStartPosition(elementContainingCaretPosition.Node);
                    if (caretPosition < 0)
                    {
                        return charRect;
                    }
                    FormattedTextEditInfo.Range range = new FormattedTextEditInfo.Range(caretPosition, 1);
                    charRect = elementContainingCaretPosition.GetSelectionRect(cache, range);
                    charRect.Offset(elementContainingCaretPosition.Rect.Location);
                    font = cache.GetFont(elementContainingCaretPosition.Node, true);
                    PositionElementsCache.FontDimensions dimensions;
                    int fontHeight;
                    int fontDescent;
                    int fontAscent;
                    // Font metrics are read from and stored in CachedFontDimensions only when the
                    // cache was created for edit-info caching; otherwise they are measured on
                    // every call.
                    if (cache.IsCreatedForEditInfoCaching && cache.CachedFontDimensions.TryGetValue(font, out dimensions))
                    {
                        fontHeight = dimensions.Height;
                        fontDescent = dimensions.Descent;
                        fontAscent = dimensions.Ascent;
                    }
                    else
                    {
                        NodeText.TextLayoutInfo.GetDescentAndHeight(ref info, font, out fontHeight, out fontDescent, out fontAscent);
                        if (cache.IsCreatedForEditInfoCaching)
                        {
                            dimensions = new PositionElementsCache.FontDimensions(fontHeight, fontDescent, fontAscent, false);
                            cache.CachedFontDimensions[font] = dimensions;
                        }
                    }
                    textBaseLine = charRect.Height - fontDescent;
                    return charRect;
                }
                finally
                {
                    if (disposeOfCacheOnExit)
                    {
                        cache.Dispose();
                    }
                    // info is always disposed, while the cache is disposed only if this call owns
                    // it.
                    info.Dispose();
                }
            }
            return charRect;
        }

        public int GetCharWidth(int characterPosition)
        {
            int num;
            return this.GetCharRect(characterPosition, out num).Width;
        }

        public int GetFirstVisibleCharIndex()
        {
            // Passing true counts only text sections, so the result is the first visible position
            // that has actual characters.
            int firstVisibleCaretPosition = this.GetFirstVisibleCaretPosition(true);
            return this.MapToRaw(firstVisibleCaretPosition);
        }

        public Point GetPointFromCharIndex(int characterPosition)
        {
            int num;
            return this.GetCharRect(characterPosition, out num).Location;
        }

        internal void RaiseScrolled(bool horizontal, bool scrollEnded)
        {
            ScrolledEventArgs args = new ScrolledEventArgs(horizontal ? Orientation.Horizontal : Orientation.Vertical, scrollEnded);
            if (this.Scrolled != null)
            {
                // This event is raised with a null sender, whereas TextChanged passes this.
                this.Scrolled(null, args);
            }
        }

        internal void RaiseTextChanged()
        {
            if (this.TextChanged != null)
            {
                this.TextChanged(this, EventArgs.Empty);
            }
        }

        private void VerifyCache()
        {
            FormattedTextEditInfo info = this.editInfo;
            int verifiedVersion = info.CaretInfoCache.VerifyCache();
            if (this.verifiedVersion == verifiedVersion)
            {
                return;
            }
            this.verifiedVersion = verifiedVersion;
            // There is one slot per caret position from 0 to MaxCaretPosition; -1 marks positions
            // not yet tied to a character.
            int[] mapToRaw = new int[1 + info.MaxCaretPosition];
            FormattedTextUtils.Initialize(mapToRaw, -1);
            int nextTextIndex = 0;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (NodeBase node in info.RootNode.TrivialDescendantNodes)
            {
                string str = null;
                if (node is NodeText)
                {
                    NodeText text = node as NodeText;
                    str = text.Text;
                }
                else if (node is NodeBreakLine)
                {
                    // Each character of str gets its own caret slot, starting at the node's caret
                    // start. Example: "ab" at caret start 3, with nextTextIndex 5, sets
                    // mapToRaw[3] = 5 and mapToRaw[4] = 6.
                    str = Parser.NEW_LINE;
                }
                else if (!node.IsFormattingNode && (node.PrefixCaretPositionCount > 0))
                {
                    str = " ";
                }
                if (str != null)
                {
                    builder.Append(str);
                    int nodeCaretStartPosition = info.GetNodeCaretStartPosition(node);
                    int index = 0;
                    int length = str.Length;
                    while (index < length)
                    {
                        mapToRaw[nodeCaretStartPosition + index] = nextTextIndex++;
                        index++;
                    }
                }
            }
            // Finds the last mapped caret position and points the next slot one past its text
            // index. Example: mapToRaw[7] = 9 sets mapToRaw[8] = 10, so the caret after the final
            // character maps to the end of the text.
            for (int i = mapToRaw.Length - 1; i >= 0; i--)
            {
                if (mapToRaw[i] >= 0)
                {
                    if ((1 + i) < mapToRaw.Length)
                    {
                        mapToRaw[1 + i] = 1 + mapToRaw[i];
                    }
                    break;
                }
            }
            // Remaining -1 slots take the preceding value, or 0 at the start, so every caret
            // position maps to some text index.
            FillGaps(mapToRaw, -1, 0);
            int minMax = FormattedTextUtils.GetMinMax(mapToRaw, false, 1);
            int[] m_mapToCaret = new int[1 + minMax];
            FormattedTextUtils.Initialize(m_mapToCaret, -1);
            int caretPosition = 0;
            int caretPositionCount = mapToRaw.Length;
            // Caret positions are visited in ascending order and only -1 slots are written, so
            // each text index keeps the lowest caret position that maps to it; the gaps are filled
            // next.
            while (caretPosition < caretPositionCount)
            {
                int textIndex = mapToRaw[caretPosition];
                if (m_mapToCaret[textIndex] < 0)
                {
                    m_mapToCaret[textIndex] = caretPosition;
                }
                caretPosition++;
            }
            FillGaps(m_mapToCaret, -1, 0);
            // The fields are assigned only after both maps and the text are complete.
            this.m_text = builder.ToString();
            this.m_mapToCaret = m_mapToCaret;
            this.m_mapToRaw = mapToRaw;
        }

        public void BeginUpdate()
        {
            // BeginUpdate and EndUpdate open and close an atomic operation on the edit info;
            // IsUpdating reports whether one is in progress.
            this.editInfo.BeginAtomicOperation(true);
        }

        public void EndUpdate()
        {
            this.editInfo.EndAtomicOperation(true);
        }

        public void EnsureCharacterInView(int characterPosition)
        {
            int caretPosition = this.MapToCaret(characterPosition);
            this.editInfo.ScrollCaretPositionIntoView(caretPosition);
        }

        private int MapToCaret(int rawTextIndex)
        {
            this.VerifyCache();
            // The index is clamped to the map range. Example: 50 on a map of length 20 yields slot
            // 19, and a negative index yields slot 0.
            rawTextIndex = Math.Max(0, Math.Min(rawTextIndex, this.m_mapToCaret.Length - 1));
            return this.m_mapToCaret[rawTextIndex];
        }

        private int MapToRaw(int caretPos)
        {
            this.VerifyCache();
            caretPos = Math.Max(0, Math.Min(caretPos, this.m_mapToRaw.Length - 1));
            return this.m_mapToRaw[caretPos];
        }

        public string Text
        {
            get
            {
                this.VerifyCache();
                return this.m_text;
            }
        }

        public void Replace(int startIndex, int length, string newText)
        {
            int fromIndex = this.MapToCaret(startIndex);
            // The end is mapped separately and the start subtracted, because a text span can cover
            // more caret positions than characters. Example: text 2..5 mapping to carets 3..8
            // gives the range (3, 5).
            int caretLength = this.MapToCaret(startIndex + length) - fromIndex;
            this.editInfo.ReplaceWith(new FormattedTextEditInfo.Range(fromIndex, caretLength), newText);
        }

        public void Undo()
        {
            this.editInfo.PerformAction(FormattedLinkEditorAction.Undo);
        }

        public bool CanUndo
        {
            get
            {
                return this.editInfo.CanPerformAction(FormattedLinkEditorAction.Undo);
            }
        }

        public Control Control
        {
            get
            {
                return this.editInfo.FormattedTextElem.Control;
            }
        }

        /// <summary>
        /// Always true.
        /// </summary>
        public bool DrawsErrors
        {
            get
            {
                return true;
            }
        }

        public bool IsUpdating
        {
            get
            {
                return this.editInfo.AtomicOperationInProgress;
            }
        }

        public Point Offset
        {
            get
            {
                return this.editInfo.FormattedTextElem.Rect.Location;
            }
        }

        public string SelectedText
        {
            get
            {
                return this.editInfo.GetSelectedValueAsString(true);
            }
            set
            {
                this.editInfo.ReplaceSelectionWith(value);
            }
        }

        public int SelectionLength
        {
            get
            {
                // The selection's caret start and end are each mapped to text indexes, and the
                // length is their difference.
                int index = this.MapToRaw(this.editInfo.SelectionStart);
                return (this.MapToRaw(this.editInfo.SelectionStart + this.editInfo.SelectionLength) - index);
            }
            set
            {
                // Maps the caret start to a text index, adds the requested length, and maps that
                // end back to a caret position. The caret length is that position minus the caret
                // start. Example: start caret 4 maps to text 2; with value 3, text 5 maps to caret
                // 8, giving a length of 4.
                int selectionStart = this.MapToRaw(this.editInfo.SelectionStart);
                int selectionEnd = selectionStart + value;
                this.editInfo.SelectionLength = this.MapToCaret(selectionEnd) - this.editInfo.SelectionStart;
            }
        }

        public int SelectionStart
        {
            get
            {
                return this.MapToRaw(this.editInfo.SelectionStart);
            }
            set
            {
                // The text index is converted to a caret position before it is assigned.
                this.editInfo.SelectionStart = this.MapToCaret(value);
            }
        }

        public Size Size
        {
            get
            {
                return this.editInfo.FormattedTextElem.Rect.Size;
            }
        }
    }
}
