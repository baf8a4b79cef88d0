using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win
{
    using Infragistics.Shared;

    #region FilteredValueListDropDownItemsCollection

    /// <summary>
    /// Inherits from the items collection, but filters out items that dont match the filter criteria.
    /// </summary>
    internal class FilteredValueListDropDownItemsCollection : ValueListDropDownItemsCollection
    {
        /// <summary>
        /// Creates a new instance of the FilteredValueListDropDownItemsCollection class
        /// </summary>
        /// <param name="control">The owning control.</param>
        public FilteredValueListDropDownItemsCollection(ValueListDropDown control)
            : base(control)
        {

        }

        #region Public Methods

        /// <summary> 
        /// Initializes the list with an item filter and filter mode.
        /// </summary>
        /// <param name="itemFilter">String used to filter items.</param>
        /// <param name="filterMode">How to match items using th completion filter.</param>
        /// <returns>Number of filtered items.</returns>
        public int Reset(string itemFilter, AutoSuggestFilterMode filterMode)
        {
            // The filter is stripped the same way each item's display string is stripped during
            // matching, so both sides compare in the same form.
            this.itemFilter = this.IgnoreDiacriticsResolved ? Utilities.StripDiacritics(itemFilter) : itemFilter;
            this.filterMode = filterMode;

            // This rebuilds only when the filter differs from the last one applied.
            this.VerifyCollection();

            // When a filtered list shrinks, we do not update the scroll manager
            // and this can result in some iteration issue. 
            //
            if (this.control != null)
                this.control.ScrollManager.IsDirty = true;

            // The return value is the filtered count, not the combined MRU plus value list count
            // used by the base class.
            return this.Items.Count;
        }

        /// <summary>
        /// Resets the collection. This causes the list to be refreshed.
        /// </summary>
        public void Reset()
        {
            // We need to call reset on a filtered collection so that
            // just resets the filter and the work is re-run
            if (string.IsNullOrEmpty(this.itemFilter) == false)
            {
                // Clearing the remembered filter forces VerifyCollection to rebuild even though
                // the filter text is unchanged. This picks up changes in the underlying items. An
                // empty filter skips this, since nothing is being filtered.
                this.lastItemFilter = string.Empty;
                this.Reset(this.itemFilter, this.filterMode);
            }
        }

        #endregion Public Methods

        #region Internal Methods

        internal void VerifyCollection()
        {
            // This is an ordinal comparison. A filter that differs only in case still counts as
            // new and triggers a rebuild.
            if (!string.Equals(this.itemFilter, this.lastItemFilter))
            {
                this.lastItemFilter = this.itemFilter;

                // clear out the current list of items
                List<ValueListItem> list = this.Items;
                ValueListItemsCollection valueItems = this.control.ValueListItems;

                // The list is rebuilt from scratch. An empty or null filter leaves it empty, and
                // Count then reports 0.
                list.Clear();

                if (!string.IsNullOrEmpty(this.itemFilter))
                {
                    // In the interest of not having to iterate through all the items each time
                    // the filtered collection is reset (which could significantly bog down the
                    // behavior in a scenario where someone is typing repeatedly), I'll try 
                    // recycling our objects for which we store the indices so they don't 
                    // need to be stripped (if diacritics aren't supposed to be considered) or
                    // split (if xml formatting is supported) again. This will require that we 
                    // maintain a new dictionary but in these scenarios I think we lose more
                    // by not caching this information for the time being.
                    //
                    Dictionary<ValueListItem, AutoSuggestFilterModeInfo> cacheMap = this.control.CachedTextSelections;
                    // The previous cache is copied and the shared map is cleared. After the loop,
                    // the map holds entries only for items that match the current filter. Entries
                    // for items that no longer match are dropped, while matching ones can reuse
                    // their old info objects.
                    Dictionary<ValueListItem, AutoSuggestFilterModeInfo> itemCacheMap = new Dictionary<ValueListItem, AutoSuggestFilterModeInfo>(cacheMap);
                    cacheMap.Clear();

                    // iterate through the committed items and recreate our list
                    for (int i = 0, count = valueItems.Count; i < count; i++)
                    {
                        ValueListItem item = valueItems[i];
                        // Only value list items are filtered. MRU items are not added to the
                        // filtered list.
                        string itemString = this.IgnoreDiacriticsResolved ? Utilities.StripDiacritics(item.DisplayString) : item.DisplayString;

                        // A display string shorter than the filter can never match in either mode,
                        // so it is skipped before any comparison.
                        if (itemString.Length >= this.itemFilter.Length)
                        {
                            // Can't use a regex here for case insensitivity 
                            // because the chars could be something that causes 
                            // the regex construction to fail.
                            bool matches = false;
                            int selectionIndex = -1;

                            switch (this.filterMode) 
                            {
                                // Default behaves as StartsWith. A match always highlights from
                                // the first character.
                                case AutoSuggestFilterMode.Default:
                                case AutoSuggestFilterMode.StartsWith:
                                    matches = itemString.Length >= this.itemFilter.Length
                                        && itemString.StartsWith(this.itemFilter, StringComparison.InvariantCultureIgnoreCase);
                                    selectionIndex = 0;
                                    break;
                                case AutoSuggestFilterMode.Contains:
                                    // The highlight starts at the first occurrence only. For
                                    // example, the filter "an" in "Banana" gives index 1.
                                    int index = itemString.IndexOf(this.itemFilter, StringComparison.InvariantCultureIgnoreCase);
                                
                                    if (index >= 0)
                                    {
                                        matches = true;
                                        selectionIndex = index;
                                    }
                                    break;
                            }

                            if (matches)
                            {
                                list.Add(item);

                                // An item already added to the map in this pass keeps its first
                                // selection, so duplicate references get one cache entry.
                                if (selectionIndex >= 0 && !cacheMap.ContainsKey(item))
                                {
                                    // This reuses the item's info from the previous pass when one
                                    // exists, and resets its selection before the new one is
                                    // applied.
                                    AutoSuggestFilterModeInfo selectionInfo = AutoSuggestFilterModeInfo.Recycle(item, itemCacheMap);

                                    // We also need to cache the indices of the item filter in the string.
                                    //
                                    selectionInfo.SetSelection(this.itemFilter, selectionIndex);
                                    cacheMap.Add(item, selectionInfo);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion Internal Methods

        #region Properties

        #region Private Properties

        /// <summary>
        /// The map is built lazily once and shared by all instances. It maps a single character to
        /// its "&amp;name;" entity form.
        /// </summary>
        internal static Dictionary<string, string> XmlEntities
        {
            get
            {
                if (null == xmlEntities)
                {
                    string[] entities = FormattedLinkLabel.Parser.Entities;
                    // The parser's entity table alternates names and values: even slots hold
                    // names, odd slots hold the matching characters. That is why the loop starts
                    // at 1 and steps by 2.
                    xmlEntities = new Dictionary<string, string>(entities.Length / 2);

                    for (int i = 1; i < entities.Length; i += 2)
                    {
                        string entValue = entities[i];

                        // A plain space is never escaped, so text with spaces does not count as
                        // holding XML.
                        if (!string.Equals(entValue, " "))
                        {
                            string entName = string.Format("&{0};", entities[i - 1]);

                            // When several entity names share a character, the first name in the
                            // table wins.
                            if (!xmlEntities.ContainsKey(entValue))
                                xmlEntities.Add(entValue, entName);
                        }
                    }
                }

                return xmlEntities;
            }
        }
        #endregion //Private Properties

        #region Internal Properties

        internal List<ValueListItem> Items
        {
            get
            {
                // The list is created on first use, so Count and the indexer never see null.
                if (this.items == null)
                    this.items = new List<ValueListItem>();

                return this.items;
            }
        }

        /// <summary>
        /// Returns true if the owning editor ignores diacritics when auto completing.
        /// </summary>
        internal bool IgnoreDiacriticsResolved
        {
            get
            {
                // Only an EditorWithCombo owner can turn diacritic stripping on. Any other owner,
                // or no owner, leaves it off.
                IValueListOwner owner = this.control.ValueListOwner;
                if (owner != null)
                {
                    EditorWithCombo editor = owner as EditorWithCombo;
                    if (editor != null)
                        return editor.AutoCompleteIgnoreDiacritics;
                }

                return false;
            }
        }

        #endregion Internal Properties

        #region Public Properties
    
        /// <summary> 
        /// Gets the count of filtered items.
        /// </summary>
        public override int Count { get { return this.Items.Count; } }

        /// <summary>
        /// Returns true if the items collection is filtered.
        /// </summary>
        public bool IsFiltered 
        {
            get
            {
                // A null and an empty filter both count as unfiltered.
                return !string.IsNullOrEmpty(this.itemFilter);
            }
        }

        /// <summary>
        /// Gets the current AutoSuggest string.
        /// </summary>
        public string ItemFilter 
        {
            get
            {
                if (!this.IsFiltered)
                    return string.Empty;
                return this.itemFilter;
            }
        }

        /// <summary>
        /// Gets how the filter matches items.
        /// </summary>
        public AutoSuggestFilterMode FilterMode 
        {
            get
            {
                return this.filterMode;
            }
        }

        /// <summary> 
        /// Gets a ValueListItem at a particular index. 
        /// </summary> 
        /// <param name="index">Zero-based index of the item.</param> 
        public override ValueListItem this[int index]
        {
            get
            {
                // The index is into the filtered list only, unlike the base indexer, which spans
                // the MRU and value lists.
                return this.Items[index];
            }
        }

        #endregion //Public Properties

        #endregion //Properties

        #region Private Variables

        private static Dictionary<string, string> xmlEntities;

        /// <summary> 
        /// Holds collection of items that match filter.
        /// </summary> 
        private List<ValueListItem> items;

        private string itemFilter = string.Empty;
        private string lastItemFilter = string.Empty;

        /// <summary>
        /// How the items are filtered.
        /// </summary>
        private AutoSuggestFilterMode filterMode;

        #endregion 
    }
    #endregion //FilteredValueListDropDownItemsCollection

    /// <summary>
    /// This holds the highlight range of the filter text inside an item's display text. When the
    /// text contains characters with entity forms, the range is measured in escaped characters.
    /// </summary>
    internal class AutoSuggestFilterModeInfo
    {
        private string displayText;
        private EscapedStringEntry[] displayTextEsc;
                  
        private int selectionStart = -1;
        private int selectionLength;

        #region Constructor
        internal AutoSuggestFilterModeInfo(string displayText)
        {
            this.Initialize(displayText);
        }
        #endregion //Constructor

        #region Properties

            #region DisplayTextEsc
        // not unescaped
        internal string DisplayTextEsc
        {
            get
            {
                // With no escapable characters, the plain text is returned as is.
                if (this.displayTextEsc == null)
                    return this.displayText;

                // The capacity is only an initial estimate; entity entries are longer than one
                // character.
                System.Text.StringBuilder escaped = new System.Text.StringBuilder(this.displayTextEsc.Length);

                for (int i = 0, count = this.displayTextEsc.Length; i < count; i++)
                {
                    EscapedStringEntry entry = this.displayTextEsc[i];
                    escaped.Append(entry.str);
                }

                return escaped.ToString();
            }
        }
            #endregion //DisplayTextEsc

            #region DisplayTextHasXml
        internal bool DisplayTextHasXml
        {
            get
            {
                return this.displayTextEsc != null;
            }
        }
            #endregion //DisplayTextHasXml

            #region SelectionStart
        internal int SelectionStart
        {
            get
            {
                return this.selectionStart;
            }
        }
            #endregion //SelectionStart
        
            #region SelectionLength
        internal int SelectionLength
        {
            get
            {
                return this.selectionLength;
            }
        }
            #endregion //SelectionLength

        #endregion //Properties

        #region Methods

            #region Initialize
        internal void Initialize(string displayText)
        {
            // Escaping is redone only when the text changes. The selection is always reset, so a
            // recycled instance starts with no highlight.
            bool sameText = string.Equals(displayText, this.displayText);
            this.displayText = displayText;

            // An empty or null text with no change keeps the previous escape array.
            if (!sameText && !string.IsNullOrEmpty(this.displayText))
                this.displayTextEsc = this.EscapeText(this.displayText);

            this.selectionStart = -1;
            this.selectionLength = 0;
        }
            #endregion //Initialize

            #region SetSelection
        internal void SetSelection(string itemFilter, int index)
        {
            // index is unescaped
            if (string.IsNullOrEmpty(itemFilter) || this.displayText == null || index > this.displayText.Length - 1)
                return;

            if (!this.DisplayTextHasXml)
            {
                // Without escaped characters, positions in the plain text and in the display text
                // are the same.
                this.selectionStart = index;
                this.selectionLength = itemFilter.Length;
                return;
            }

            int selectionStart = 0;
            // The start is the total escaped length of the characters before the match. For
            // example, with "a&b" and a match at index 2, the entries "a" and "&amp;" give a start
            // of 6.
            for (int i = 0; i < index; i++)
            {
                EscapedStringEntry entry = this.displayTextEsc[i];
                selectionStart += entry.str.Length;
            }

            this.selectionStart = selectionStart;
            selectionStart = 0;

            int filterLen = itemFilter.Length;
            // This is capped at the entry count, so a filter running past the end of the text
            // measures only the entries that exist.
            int textEscLen = Math.Min(index + filterLen, this.displayTextEsc.Length);
            // The length is the total escaped length of the matched characters. For example, a
            // match covering "&b" gives 5 + 1 = 6.
            for (int i = index; i < textEscLen; i++)
            {
                EscapedStringEntry entry = this.displayTextEsc[i];
                selectionStart += entry.str.Length;
            }

            this.selectionLength = selectionStart;
        }
            #endregion //SetSelection

            #region Recycle
        internal static AutoSuggestFilterModeInfo Recycle(ValueListItem item, Dictionary<ValueListItem, AutoSuggestFilterModeInfo> list)
        {
            AutoSuggestFilterModeInfo info = null;

            // An empty or null map never yields a reused instance; a new one is created below.
            if (list != null && list.Count > 0)
            {
                // A reused instance is reinitialized with the item's current display string. This
                // keeps it correct if the text has changed since it was cached.
                if (list.TryGetValue(item, out info))
                    info.Initialize(item.DisplayString);
                else
                    info = new AutoSuggestFilterModeInfo(item.DisplayString);
            }

            if (null == info)
                return new AutoSuggestFilterModeInfo(item.DisplayString);

            return info;
        }
            #endregion //Recycle

            #region EscapeText
        /// <summary>
        /// Each source character becomes one entry, so entry i always matches character i of the
        /// unescaped text. SetSelection relies on this when it maps indices.
        /// </summary>
        private EscapedStringEntry[] EscapeText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            
            Dictionary<string, string> xmlEntities = FilteredValueListDropDownItemsCollection.XmlEntities;

            // create a list of string entries uses when appending
            List<EscapedStringEntry> list = new List<EscapedStringEntry>(text.Length);
            bool hasToken = false;

            for (int i = 0, textLen = text.Length; i < textLen; i++)
            {
                // Characters are handled one UTF-16 unit at a time. A surrogate pair becomes two
                // entries.
                string character = text.Substring(i, 1);

                string xmlEntity = null;
                if (xmlEntities.TryGetValue(character, out xmlEntity))
                {
                    hasToken = true;
                    list.Add(new EscapedStringEntry(xmlEntity, true));
                }
                else
                    list.Add(new EscapedStringEntry(character, false));
            }

            // Null means no character needed escaping, which is what DisplayTextHasXml reports.
            if (!hasToken)
                return null;

            return list.ToArray();
        }
            #endregion //EscapeText

        #endregion //Methods

        #region EscapedStringEntry struct
        private struct EscapedStringEntry
        {
            public string str;
            /// <summary>
            /// This records whether the entry came from an entity replacement rather than a plain
            /// character.
            /// </summary>
            public bool isToken;

            public EscapedStringEntry(string str, bool isToken)
            {
                this.str = str;
                this.isToken = isToken;
            }

            public override string ToString()
            {
                if (string.IsNullOrEmpty(str))
                    return base.ToString();

                return this.str;
            }
        }
        #endregion //EscapedStringEntry struct
    }
}
