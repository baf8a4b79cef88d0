// Stand-in for FastColoredTextBoxNS.AutocompleteMenu (FastColoredTextBox code editor): a list shown
// under the word being typed, offering the items that begin with it; the chosen item replaces the word.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    public class AutocompleteMenu
    {
        private const int VisibleItems = 8;

        private readonly FastColoredTextBox tb;
        private readonly AutocompleteListView items;
        private Range fragment;

        public AutocompleteMenu(FastColoredTextBox tb)
        {
            this.tb = tb;
            MinFragmentLength = 2;
            SearchPattern = @"[\w\.]";
            items = new AutocompleteListView { Visible = false };
            items.MouseClick += (sender, e) => Choose();
            tb.Controls.Add(items);
            tb.AutocompleteMenu = this;
        }

        /// <summary>The fewest characters of a word before the menu opens by itself.</summary>
        public int MinFragmentLength { get; set; }

        /// <summary>The characters (as a regular expression for one character) a word is made of.</summary>
        public string SearchPattern { get; set; }

        public AutocompleteListView Items
        {
            get { return items; }
        }

        /// <summary>
        /// Opens the menu for the word at the caret, with the items that begin with it. Unless forced,
        /// the word must have MinFragmentLength characters and an item longer than it. With no item
        /// to offer, the menu closes.
        /// </summary>
        public void Show(bool forced)
        {
            fragment = tb.Selection.GetFragment(SearchPattern);
            string word = fragment.Text;
            var offered = new List<string>();
            if (forced || word.Length >= MinFragmentLength)
                foreach (string item in items.Source)
                    if (item.StartsWith(word, StringComparison.OrdinalIgnoreCase) && (forced || item.Length > word.Length))
                        offered.Add(item);
            if (offered.Count == 0)
            {
                Hide();
                return;
            }
            items.BeginUpdate();
            items.Items.Clear();
            items.Items.AddRange(offered.ToArray());
            items.SelectedIndex = 0;
            items.EndUpdate();

            int width = 0;
            foreach (string item in offered)
                width = Math.Max(width, TextRenderer.MeasureText(item, items.Font).Width);
            items.Size = new Size(width + SystemInformation.VerticalScrollBarWidth + 8,
                items.ItemHeight * Math.Min(offered.Count, VisibleItems) + 4);
            RichTextBox box = tb.Box;
            int from, to;
            fragment.Bounds(out from, out to);
            int index = box.TextLength == 0 ? 0 : Math.Min(from, box.TextLength - 1);
            Point position = box.GetPositionFromCharIndex(index);
            position.Offset(box.Left, box.Top + box.Font.Height + 2);
            position.X = Math.Max(0, Math.Min(position.X, tb.ClientSize.Width - items.Width));
            items.Location = position;
            items.Visible = true;
            items.BringToFront();
        }

        internal void Hide()
        {
            items.Visible = false;
        }

        /// <summary>Handles a key while the menu is open: arrows move, Enter or Tab chooses, Escape closes.</summary>
        internal bool ProcessKey(Keys keyData)
        {
            if (!items.Visible)
                return false;
            switch (keyData)
            {
                case Keys.Up:
                    items.SelectedIndex = Math.Max(0, items.SelectedIndex - 1);
                    return true;
                case Keys.Down:
                    items.SelectedIndex = Math.Min(items.Items.Count - 1, items.SelectedIndex + 1);
                    return true;
                case Keys.Enter:
                case Keys.Tab:
                    Choose();
                    return true;
                case Keys.Escape:
                    Hide();
                    return true;
            }
            return false;
        }

        /// <summary>Replaces the word the menu was opened for with the selected item.</summary>
        private void Choose()
        {
            var item = items.SelectedItem as string;
            Hide();
            if (item == null)
                return;
            int from, to;
            fragment.Bounds(out from, out to);
            tb.Box.Select(from, to - from);
            tb.InsertText(item);
            tb.Box.Focus();
        }
    }

    /// <summary>The list of an autocomplete menu: all its items, and the ones offered now.</summary>
    public class AutocompleteListView : ListBox
    {
        private readonly List<string> source = new List<string>();

        public AutocompleteListView()
        {
            IntegralHeight = false;
            TabStop = false;
            SetStyle(ControlStyles.Selectable, false);
        }

        internal IList<string> Source
        {
            get { return source; }
        }

        public void SetAutocompleteItems(IEnumerable<string> items)
        {
            source.Clear();
            source.AddRange(items);
        }
    }
}
