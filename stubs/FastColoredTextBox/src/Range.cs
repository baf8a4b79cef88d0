// Stand-in for FastColoredTextBoxNS.Range (FastColoredTextBox code editor): the text between two
// places of a FastColoredTextBox, whose styles can be set and cleared.
using System;
using System.Text.RegularExpressions;

namespace FastColoredTextBoxNS
{
    public class Range
    {
        private readonly FastColoredTextBox tb;

        public Range(FastColoredTextBox tb, Place start, Place end)
        {
            this.tb = tb;
            Start = start;
            End = end;
        }

        public Place Start { get; private set; }

        public Place End { get; private set; }

        public string Text
        {
            get
            {
                int from, to;
                Bounds(out from, out to);
                return tb.PlainText.Substring(from, to - from).Replace("\n", Environment.NewLine);
            }
        }

        /// <summary>Removes the given styles from the characters of the range.</summary>
        public void ClearStyle(StyleIndex styleIndex)
        {
            int from, to;
            Bounds(out from, out to);
            tb.ChangeMarks(from, to, (ushort)styleIndex, 0);
        }

        /// <summary>Adds the style to the characters of the range; it is added to the box's Styles if missing.</summary>
        public void SetStyle(Style style)
        {
            int from, to;
            Bounds(out from, out to);
            tb.ChangeMarks(from, to, 0, tb.StyleBit(style));
        }

        /// <summary>
        /// The run of characters around Start, within its line, of which each matches the pattern.
        /// </summary>
        public Range GetFragment(string allowedSymbolsPattern)
        {
            var regex = new Regex(allowedSymbolsPattern);
            string text = tb.PlainText;
            int position = tb.PlaceToIndex(Start);
            int from = position;
            while (from > 0 && text[from - 1] != '\n' && regex.IsMatch(text[from - 1].ToString()))
                from--;
            int to = position;
            while (to < text.Length && text[to] != '\n' && regex.IsMatch(text[to].ToString()))
                to++;
            return new Range(tb, tb.IndexToPlace(from), tb.IndexToPlace(to));
        }

        internal void Bounds(out int from, out int to)
        {
            int start = tb.PlaceToIndex(Start);
            int end = tb.PlaceToIndex(End);
            from = Math.Min(start, end);
            to = Math.Max(start, end);
        }
    }
}
