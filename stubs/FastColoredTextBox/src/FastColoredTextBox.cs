// Stand-in for FastColoredTextBoxNS.FastColoredTextBox (the FastColoredTextBox code editor control):
// a WinForms RichTextBox whose characters are coloured by the styles of a highlighting description
// and by the styles set on ranges, with an optional autocomplete menu.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace FastColoredTextBoxNS
{
    /// <summary>
    /// The text is held by a RichTextBox with "\n" line ends; Text gives it with Environment.NewLine.
    /// Every character carries a set of style bits, one bit for each entry of Styles. A change of the
    /// text highlights the whole text again from the description, which clears the styles set before.
    /// <para>
    /// The description is an XML document: each &lt;style name="..." color="..." backColor="..."
    /// fontStyle="Bold, Italic"/&gt; element adds a style to Styles in document order (colours as
    /// HTML colour names or #RRGGBB), and each &lt;rule style="..." options="IgnoreCase"&gt;regex&lt;/rule&gt;
    /// element gives the matches of its regular expression the named style.
    /// </para>
    /// </summary>
    public class FastColoredTextBox : UserControl
    {
        private readonly RichTextBox box;
        private readonly Style[] styles = new Style[16];
        private readonly List<KeyValuePair<Regex, int>> rules = new List<KeyValuePair<Regex, int>>();
        private readonly Dictionary<FontStyle, Font> fonts = new Dictionary<FontStyle, Font>();
        private ushort[] marks = new ushort[0];
        private string plainText = string.Empty;
        private XmlDocument description;
        private Brush backBrush;
        private bool rendering;
        private bool settingText;
        private AutocompleteMenu autocompleteMenu;

        public FastColoredTextBox()
        {
            AutoIndent = true;
            box = new RichTextBox
            {
                Dock = DockStyle.Fill,
                BorderStyle = BorderStyle.None,
                AcceptsTab = true,
                WordWrap = false,
                DetectUrls = false,
                HideSelection = false
            };
            box.TextChanged += Box_TextChanged;
            box.KeyDown += Box_KeyDown;
            box.MouseDown += (sender, e) => { if (autocompleteMenu != null) autocompleteMenu.Hide(); };
            // Formatting given before the box is shown is not kept by every RichTextBox, so it is given again once shown.
            box.HandleCreated += (sender, e) => box.BeginInvoke((Action)(() => Render(0, marks.Length)));
            Controls.Add(box);
            BackColor = SystemColors.Window;
        }

        #region Properties

        public override string Text
        {
            get { return plainText.Replace("\n", Environment.NewLine); }
            set
            {
                settingText = true;
                try
                {
                    box.Text = (value ?? string.Empty).Replace("\r\n", "\n");
                }
                finally
                {
                    settingText = false;
                }
            }
        }

        public bool ReadOnly
        {
            get { return box.ReadOnly; }
            set { box.ReadOnly = value; }
        }

        /// <summary>With Custom the text is highlighted by the rules of Description.</summary>
        public Language Language { get; set; }

        /// <summary>The highlighting description; setting it replaces Styles and the rules, and highlights the text again.</summary>
        public XmlDocument Description
        {
            get { return description; }
            set
            {
                description = value;
                Array.Clear(styles, 0, styles.Length);
                rules.Clear();
                if (value != null)
                    ReadDescription(value);
                Highlight();
            }
        }

        /// <summary>The whole text is highlighted on every change (AllTextRange).</summary>
        public HighlightingRangeType HighlightingRangeType { get; set; }

        public Style[] Styles
        {
            get { return styles; }
        }

        /// <summary>The current selection; Start is where it begins and End where the caret is.</summary>
        public Range Selection
        {
            get
            {
                int start = box.SelectionStart;
                return new Range(this, IndexToPlace(start), IndexToPlace(start + box.SelectionLength));
            }
        }

        /// <summary>A solid brush gives the text's background colour; null leaves BackColor.</summary>
        public Brush BackBrush
        {
            get { return backBrush; }
            set
            {
                backBrush = value;
                UpdateBackColor();
            }
        }

        /// <summary>Laid over the background while the control is disabled.</summary>
        public Color DisabledColor { get; set; }

        /// <summary>The space between the control's edge and the text.</summary>
        public Padding Paddings
        {
            get { return Padding; }
            set { Padding = value; }
        }

        /// <summary>Kept for the callers; the RichTextBox draws its selection in the system colour.</summary>
        public Color SelectionColor { get; set; }

        /// <summary>When set, Enter starts the new line with the indentation of the current one.</summary>
        public bool AutoIndent { get; set; }

        internal RichTextBox Box
        {
            get { return box; }
        }

        /// <summary>The text with "\n" line ends, as the character indexes of the box count it.</summary>
        internal string PlainText
        {
            get { return plainText; }
        }

        internal AutocompleteMenu AutocompleteMenu
        {
            set { autocompleteMenu = value; }
        }

        #endregion

        /// <summary>Replaces the selection with the text, or inserts it at the caret.</summary>
        public void InsertText(string text)
        {
            box.SelectedText = (text ?? string.Empty).Replace("\r\n", "\n");
        }

        #region Places and styles

        internal int PlaceToIndex(Place place)
        {
            string[] lines = plainText.Split('\n');
            int line = Math.Max(0, Math.Min(place.iLine, lines.Length - 1));
            int index = 0;
            for (int i = 0; i < line; i++)
                index += lines[i].Length + 1;
            return index + Math.Max(0, Math.Min(place.iChar, lines[line].Length));
        }

        internal Place IndexToPlace(int index)
        {
            index = Math.Max(0, Math.Min(index, plainText.Length));
            int lineStart = index == 0 ? 0 : plainText.LastIndexOf('\n', index - 1) + 1;
            int line = 0;
            for (int i = 0; i < lineStart; i++)
                if (plainText[i] == '\n')
                    line++;
            return new Place(index - lineStart, line);
        }

        /// <summary>The bit of the style in the character marks; a style not yet in Styles takes the first free entry.</summary>
        internal ushort StyleBit(Style style)
        {
            if (style == null)
                throw new ArgumentNullException("style");
            int index = Array.IndexOf(styles, style);
            if (index < 0)
            {
                index = Array.IndexOf(styles, null);
                if (index < 0)
                    throw new InvalidOperationException("All style entries are in use.");
                styles[index] = style;
            }
            return (ushort)(1 << index);
        }

        /// <summary>Clears and sets style bits of the characters from start to end, and shows them.</summary>
        internal void ChangeMarks(int start, int end, ushort clear, ushort set)
        {
            for (int i = start; i < end && i < marks.Length; i++)
                marks[i] = (ushort)((marks[i] & ~clear) | set);
            Render(start, Math.Min(end, marks.Length));
        }

        private void ReadDescription(XmlDocument document)
        {
            var styleIndexes = new Dictionary<string, int>();
            int count = 0;
            foreach (XmlElement element in document.GetElementsByTagName("style"))
            {
                if (count == styles.Length)
                    break;
                string color = element.GetAttribute("color");
                string backColor = element.GetAttribute("backColor");
                string fontStyle = element.GetAttribute("fontStyle");
                styles[count] = new Style(
                    color.Length == 0 ? (Color?)null : ColorTranslator.FromHtml(color),
                    backColor.Length == 0 ? (Color?)null : ColorTranslator.FromHtml(backColor),
                    fontStyle.Length == 0 ? FontStyle.Regular : (FontStyle)Enum.Parse(typeof(FontStyle), fontStyle, true));
                styleIndexes[element.GetAttribute("name")] = count++;
            }
            foreach (XmlElement element in document.GetElementsByTagName("rule"))
            {
                string options = element.GetAttribute("options");
                var regex = new Regex(element.InnerText,
                    options.Length == 0 ? RegexOptions.None : (RegexOptions)Enum.Parse(typeof(RegexOptions), options, true));
                rules.Add(new KeyValuePair<Regex, int>(regex, styleIndexes[element.GetAttribute("style")]));
            }
        }

        /// <summary>Gives every character the styles of the rules that match it, clearing all others.</summary>
        private void Highlight()
        {
            marks = new ushort[plainText.Length];
            if (Language == Language.Custom)
            {
                foreach (KeyValuePair<Regex, int> rule in rules)
                {
                    ushort bit = (ushort)(1 << rule.Value);
                    foreach (Match match in rule.Key.Matches(plainText))
                        for (int i = match.Index; i < match.Index + match.Length; i++)
                            marks[i] |= bit;
                }
            }
            Render(0, marks.Length);
        }

        /// <summary>Formats the characters from start to end in runs of equal marks, keeping the selection.</summary>
        private void Render(int start, int end)
        {
            if (rendering || start >= end)
                return;
            rendering = true;
            try
            {
                int selectionStart = box.SelectionStart;
                int selectionLength = box.SelectionLength;
                for (int i = start; i < end; )
                {
                    int j = i + 1;
                    while (j < end && marks[j] == marks[i])
                        j++;
                    box.Select(i, j - i);
                    ApplyMarks(marks[i]);
                    i = j;
                }
                box.Select(selectionStart, selectionLength);
            }
            finally
            {
                rendering = false;
            }
        }

        /// <summary>Styles later in Styles win for the colours; font styles add up.</summary>
        private void ApplyMarks(ushort mark)
        {
            Color foreColor = box.ForeColor;
            Color backColor = box.BackColor;
            FontStyle fontStyle = FontStyle.Regular;
            for (int bit = 0; bit < styles.Length; bit++)
            {
                Style style = styles[bit];
                if ((mark & (1 << bit)) == 0 || style == null)
                    continue;
                if (style.ForeColor.HasValue)
                    foreColor = Color.FromArgb(255, style.ForeColor.Value);
                if (style.BackColor.HasValue)
                    backColor = Color.FromArgb(255, style.BackColor.Value);
                fontStyle |= style.FontStyle;
            }
            Font font;
            if (!fonts.TryGetValue(fontStyle, out font))
                fonts[fontStyle] = font = new Font(Font, fontStyle);
            box.SelectionFont = font;
            box.SelectionColor = foreColor;
            box.SelectionBackColor = backColor;
        }

        private void UpdateBackColor()
        {
            var solid = backBrush as SolidBrush;
            Color color = solid != null ? Color.FromArgb(255, solid.Color) : BackColor;
            if (!Enabled)
            {
                int alpha = DisabledColor.A;
                color = Color.FromArgb(
                    (DisabledColor.R * alpha + color.R * (255 - alpha)) / 255,
                    (DisabledColor.G * alpha + color.G * (255 - alpha)) / 255,
                    (DisabledColor.B * alpha + color.B * (255 - alpha)) / 255);
            }
            box.BackColor = color;
            Highlight();
        }

        #endregion

        #region Events

        private void Box_TextChanged(object sender, EventArgs e)
        {
            if (rendering)
                return;
            plainText = box.Text.Replace("\r\n", "\n");
            if (HighlightingRangeType == HighlightingRangeType.AllTextRange)
                Highlight();
            OnTextChanged(EventArgs.Empty);
            if (autocompleteMenu != null && !settingText && box.Focused)
                autocompleteMenu.Show(false);
        }

        /// <summary>
        /// An open autocomplete menu takes the keys first. Then the control's own KeyDown handlers run;
        /// a key they mark handled does not reach the text.
        /// </summary>
        private void Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (autocompleteMenu != null && autocompleteMenu.ProcessKey(e.KeyData))
            {
                e.Handled = e.SuppressKeyPress = true;
                return;
            }
            OnKeyDown(e);
            if (e.Handled)
            {
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyData == Keys.Enter && AutoIndent && !ReadOnly)
            {
                Place caret = Selection.Start;
                string line = plainText.Split('\n')[caret.iLine];
                string indent = line.Substring(0, line.Length - line.TrimStart(' ', '\t').Length);
                InsertText("\n" + indent.Substring(0, Math.Min(indent.Length, caret.iChar)));
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            UpdateBackColor();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            UpdateBackColor();
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            box.ForeColor = ForeColor;
            Highlight();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            foreach (Font font in fonts.Values)
                font.Dispose();
            fonts.Clear();
            Highlight();
        }

        #endregion
    }
}
