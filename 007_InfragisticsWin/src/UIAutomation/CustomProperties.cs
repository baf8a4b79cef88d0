using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Automation;
using System.Reflection;
using System.Drawing;

namespace Infragistics.Win.UIAutomation
{
    /// <summary>
    /// <p class="body">The <see cref="CustomProperties"/> class contains a custom data dictionary, allowing the developer to add name/value data pairs that can be accessed using either the <see cref="IDictionary{TKey,TValue}"/> interface or the extended properties of the automation tree UI.  Default name/value pairs for the object identifier, the assembly version and whether the instance is a root stub are added when the instance is created.</p>
    /// </summary>
    public class CustomProperties : IDictionary<string, object>
    {
        #region Const Members

        #region Custom Data Parse Members

        /// <summary>
        /// The payload sits between the start and end tokens, so any text before or after them is
        /// ignored when parsing. The token text must not occur inside a key or a value.
        /// </summary>
        private const string DATASTARTTOKEN = "!IG_DATA_START!";
        private const string DATAENDTOKEN = "!IG_DATA_END!";

        // these tokens avoid the ';' character since a tooltip might contain it and break the parsing
        private const string CUSTOMPROPERTYDELIMETER = "^IG_TOKEN_DELIMETER^";
        /// <summary>
        /// This separates a key from its value and, for non-string values, the value from its type
        /// code. A key or value that contains this token or the delimiter splits into too many
        /// parts, and ParseAndPopulate drops that entry.
        /// </summary>
        private const string VALUEPAIRSEPERATOR = "^IG_TOKEN_SEPERATOR^";



        /// <summary>
        /// The integer value of each member is written into the tokenized string and read back as a
        /// type code. Reordering or inserting members changes the meaning of strings that were
        /// already produced, so new members must go at the end.
        /// </summary>
        private enum KnownTypes
        {
            String,
            Char,
            Int,
            Decimal,
            Boolean,
            DateTime,
            Rectangle,
        }

        #endregion // Custom Data Parse Members

        #region Default Name/Value Members

        internal const string OBJECTIDENTIFIER = "ObjectIdentifier";

        internal static readonly string Version;

        internal const string ASSEMBLYVERSION = "AssemblyVersion";

        internal const string ISROOTSTUB = "IsRootStub";

        #endregion //Default Name/Value Members

        #endregion // Const Members


        #region Private Members

        private Dictionary<string, object> dictionary;
        private string tokenizedString = String.Empty;
        private string assignedString = String.Empty;
        private bool isTokenizedStringDirty = false;
        private bool readOnly;

        #endregion //Private Members

        #region Constructor


        #region CustomProperties

        /// <summary>
        /// This runs once per AppDomain and fills Version before any instance adds it as a default
        /// pair. If the assembly name cannot be read, "Unknown" is stored instead of throwing from
        /// the type initializer.
        /// </summary>
        static CustomProperties()
        {
            if (String.IsNullOrEmpty(CustomProperties.Version))
            {
                try
                {
                    Version version = Assembly.GetExecutingAssembly().GetName().Version;
                    CustomProperties.Version = version.ToString();
                }
                catch
                {
                    CustomProperties.Version = "Unknown";
                }
            }
        }

        #endregion //CustomProperties

        /// <summary>
        /// An empty or null identifier leaves out the ObjectIdentifier pair, but the version and
        /// root-stub pairs are always added. This also makes the tokenized string dirty from the
        /// start.
        /// </summary>
        internal CustomProperties(string objectIdentifier, bool isRootStub)
        {
            if (!String.IsNullOrEmpty(objectIdentifier))
                this.InternalAdd(CustomProperties.OBJECTIDENTIFIER, objectIdentifier);

            this.InternalAdd(CustomProperties.ASSEMBLYVERSION, CustomProperties.Version);
            this.InternalAdd(CustomProperties.ISROOTSTUB, isRootStub);
        }

        /// <summary>
        /// This leaves the dictionary unallocated, so Count is 0 and TokenizedString stays empty
        /// until a value is added or parsed.
        /// </summary>
        internal CustomProperties()
        {
        }

        #endregion //Constructor

        #region Properties


        #region Public Properties

        #region AssignedString

        internal string AssignedString
        {
            get { return this.assignedString; }
        }

        #endregion //AssignedString

        #region TokenizedString

        /// <summary>
        /// Returns a tokenized string representing the data contained in the <see cref="CustomProperties"/> instance.
        /// </summary>
        public string TokenizedString
        {
            get
            {
                // The string is rebuilt only after a change. If no dictionary was ever created,
                // the last cached string is returned, which is empty for a new instance.
                if (this.isTokenizedStringDirty && this.HasInternalDictionary)
                {
                    StringBuilder builder = new StringBuilder();
                    // Every non-empty result begins with a space before the start token.
                    // ParseAndPopulate finds the token with IndexOf, so the leading text does not
                    // matter.
                    builder.Append(" ");
                    builder.Append(DATASTARTTOKEN);

                    foreach (string key in this.dictionary.Keys)
                    {
                        object value = dictionary[key];
                        KnownTypes knownType = KnownTypes.String;

                        // Any type not tested here, null included, is written with its ToString
                        // text and no type code. It comes back as a string when parsed.
                        if (value is char)
                            knownType = KnownTypes.Char;
                        else if (value is int)
                            knownType = KnownTypes.Int;
                        else if (value is decimal)
                            knownType = KnownTypes.Decimal;
                        else if (value is bool)
                            knownType = KnownTypes.Boolean;
                        else if (value is DateTime)
                            knownType = KnownTypes.DateTime;
                        else if (value is System.Drawing.Rectangle)
                        {
                            RectangleConverter converter = new RectangleConverter();
                            // The rectangle is turned into converter text here so that the
                            // Rectangle branch of ParseAndPopulate can read it back with the same
                            // converter.
                            value = converter.ConvertToString(value);
                            knownType = KnownTypes.Rectangle;
                        }

                        // String pairs have two parts and typed pairs have three. Example: key "X"
                        // with value 5 produces X, separator, 5, separator, 2 (the Int code),
                        // delimiter.
                        if (knownType == KnownTypes.String)
                            builder.AppendFormat("{0}{1}{2}{3}", key, CustomProperties.VALUEPAIRSEPERATOR, value, CustomProperties.CUSTOMPROPERTYDELIMETER);
                        else
                            builder.AppendFormat("{0}{1}{2}{3}{4}{5}", key, CustomProperties.VALUEPAIRSEPERATOR, value, CustomProperties.VALUEPAIRSEPERATOR, (int)knownType, CustomProperties.CUSTOMPROPERTYDELIMETER);
                    }

                    builder.Append(DATAENDTOKEN);
                    this.tokenizedString = builder.ToString();
                    this.isTokenizedStringDirty = false;
                }
                return this.tokenizedString;
            }
        }

        #endregion //TokenizedString

        #endregion //Public Properties

        #region Internal Properties

        #region InternalDictionary

        private Dictionary<string, object> InternalDictionary
        {
            get
            {
                if (this.dictionary == null)
                    this.dictionary = new Dictionary<string, object>();
                return this.dictionary;
            }
        }

        #endregion //InternalDictionary

        #region HasInternalDictionary

        private bool HasInternalDictionary
        {
            get { return this.dictionary != null; }
        }

        #endregion //HasInternalDictionary

        #endregion //Internal Properties


        #endregion //Properties

        #region Methods


        #region Internal Methods

        #region ParseAndPopulate

        /// <summary>
        /// This fills the bag from a string made by TokenizedString. A null or empty string, or one
        /// missing either token, clears the existing entries. Otherwise parsed pairs overwrite
        /// matching keys and leave other entries in place.
        /// </summary>
        internal void ParseAndPopulate(string parseString)
        {
            this.assignedString = parseString;
            // The cache is marked dirty before parsing, so the next TokenizedString read rebuilds
            // from the parsed entries instead of returning the old text.
            this.isTokenizedStringDirty = true;

            if (String.IsNullOrEmpty(parseString))
            {
                if (this.HasInternalDictionary)
                    this.dictionary.Clear();
                return;
            }

            int start = parseString.IndexOf(CustomProperties.DATASTARTTOKEN);
            int end = parseString.IndexOf(CustomProperties.DATAENDTOKEN);
            if (start < 0 || end < 0)
            {
                if (this.HasInternalDictionary)
                    this.dictionary.Clear();
                return;
            }
            // This assumes the end token comes after the start token. If it came first, the length
            // passed to Substring would be negative.
            start += CustomProperties.DATASTARTTOKEN.Length;
            string dataString = parseString.Substring(start, end - start);

            if (!this.HasInternalDictionary)
                this.dictionary = new Dictionary<string, object>();
            // The trailing delimiter produces an empty last segment. That segment has one part, so
            // the length check below skips it.
            string[] dataSegments = dataString.Split(new string[] { CUSTOMPROPERTYDELIMETER }, StringSplitOptions.None);
            string[] valueSeperators = new string[] { VALUEPAIRSEPERATOR };
            foreach (string segment in dataSegments)
            {
                string[] pair = segment.Split(valueSeperators, StringSplitOptions.None);
                int pairLength = pair.Length;
                // A segment with no separator or more than two separators, or one with an empty
                // key, is skipped without an error.
                if (pairLength < 2 || pairLength > 3 || String.IsNullOrEmpty(pair[0]))
                    continue;
                
                object value = pair[1];

                if (pairLength == 3)
                {
                    int knownValue = 0;
                    // An unknown type code, or a value that fails to parse, leaves the entry as
                    // its raw string. An entry is never dropped just because its type did not
                    // match.
                    if (Int32.TryParse(pair[2], out knownValue) && Enum.IsDefined(typeof(KnownTypes), knownValue))
                    {
                        KnownTypes knownType = (KnownTypes)knownValue;
                        switch (knownType)
                        {
                            case KnownTypes.Boolean:
                                bool boolValue;
                                if (Boolean.TryParse(pair[1], out boolValue))
                                    value = boolValue;
                                break;
                            case KnownTypes.Char:
                                char charValue;
                                if (Char.TryParse(pair[1], out charValue))
                                    value = charValue;
                                break;
                            case KnownTypes.DateTime:
                                DateTime dteValue;
                                // DateTime and Decimal values are parsed with the current culture,
                                // as they were written with ToString. A string made under a
                                // different culture may not convert back and will stay a string.
                                if (DateTime.TryParse(pair[1], out dteValue))
                                    value = dteValue;
                                break;
                            case KnownTypes.Decimal:
                                decimal decimalValue;
                                if (Decimal.TryParse(pair[1], out decimalValue))
                                    value = decimalValue;
                                break;
                            case KnownTypes.Int:
                                int intValue;
                                if (Int32.TryParse(pair[1], out intValue))
                                    value = intValue;
                                break;
                            case KnownTypes.Rectangle:
                                try
                                {
                                    RectangleConverter converter = new RectangleConverter();
                                    value = converter.ConvertFromString(pair[1]);
                                }
                                catch { }
                                break;
                        }
                    }
                }

                this.dictionary[pair[0]] = value;
            }

            // readOnly is set here, but Add, Remove and the indexer never check it, and IsReadOnly
            // always returns false.
            this.readOnly = true;
        }

        #endregion //ParseAndPopulate

        #endregion //Internal Methods

        #region Private Methods

        #region InternalAdd

        /// <summary>
        /// An empty or null key is ignored without an error. An existing key has its value replaced
        /// rather than causing an exception.
        /// </summary>
        private void InternalAdd(string key, object value)
        {
            if (String.IsNullOrEmpty(key))
                return;
            this.InternalDictionary[key] = value;
            this.isTokenizedStringDirty = true;
        }

        #endregion //InternalAdd

        #region InternalRemove

        /// <summary>
        /// This reports false, without marking the cache dirty, when the key is empty, absent or
        /// there is no dictionary.
        /// </summary>
        private bool InternalRemove(string key)
        {
            if (String.IsNullOrEmpty(key) ||
                this.dictionary == null ||
                !this.dictionary.ContainsKey(key))
                return false;

            this.isTokenizedStringDirty = true;
            return this.dictionary.Remove(key);
        }

        #endregion //InternalRemove

        #endregion //Private Methods


        #region IDictionary<string,object> Impl.

        #region Add

        /// <summary>
        /// Adds the specified key and value pair to the <see cref="CustomProperties"/> instance.
        /// </summary>
        /// <param name="key">The key of the name/value data pair to add.</param>
        /// <param name="value">The value of the name/value data pair to add.</param>
        public void Add(string key, object value)
        {
            this.InternalAdd(key, value);
        }

        #endregion //Add

        #region ContainsKey

        /// <summary>
        /// Determines whether the <see cref="CustomProperties"/> instance contains the specified key.
        /// </summary>
        /// <param name="key">The key to check for existence in the <see cref="CustomProperties"/> instance.</param>
        /// <returns>True if an entry exists; false otherwise.</returns>
        public bool ContainsKey(string key)
        {
            return this.HasInternalDictionary &&
                this.dictionary.ContainsKey(key);
        }

        #endregion //ContainsKey

        #region Keys

        /// <summary>
        /// Returns an <see cref="ICollection{TKey}"/> instance that contains the list of keys in the <see cref="CustomProperties"/> instance.
        /// </summary>
        public ICollection<string> Keys
        {
            // Reading Keys, Values or an enumerator creates an empty dictionary. After that,
            // TokenizedString can rebuild even with no entries.
            get { return this.InternalDictionary.Keys; }
        }

        #endregion //Keys

        #region Remove

        /// <summary>
        /// Removes the value with the specified key from the <see cref="CustomProperties"/> instance.
        /// </summary>
        /// <param name="key">The key of the name/value data pair to remove.</param>
        /// <returns>True if successful; false otherwise.</returns>
        public bool Remove(string key)
        {
            return this.InternalRemove(key);
        }

        #endregion //Remove

        #region TryGetValue

        /// <summary>
        /// Gets the value associated with the specified key.
        /// </summary>
        /// <param name="key">The key of the value to get.</param>
        /// <param name="value">When this method returns, contains the value associated with the specified key, if the key is found; otherwise, the default value for the type of the value parameter.</param>
        /// <returns>True if the key was found; false otherwise.</returns>
        public bool TryGetValue(string key, out object value)
        {
            if (this.HasInternalDictionary)
                return this.dictionary.TryGetValue(key, out value);

            // When no dictionary exists, the out value is String.Empty rather than null.
            value = String.Empty;
            return false;
        }

        #endregion //TryGetValue

        #region Values

        /// <summary>
        /// Returns an <see cref="ICollection{TValue}"/> instance that contains the list of values in the <see cref="CustomProperties"/> instance.
        /// </summary>
        public ICollection<object> Values
        {
            get { return this.InternalDictionary.Values; }
        }

        #endregion //Values

        #region this[string key]

        /// <summary>
        /// Indexer into the list of name/value pairs within the <see cref="CustomProperties"/> instance.
        /// </summary>
        /// <param name="key">The key of the value to retrieve.</param>
        /// <returns>The value at the specified key.</returns>
        public object this[string key]
        {
            get
            {
                object value;
                if (!this.TryGetValue(key, out value))
                    throw new KeyNotFoundException();

                return value;
            }
            set
            {
                // Unlike Add, the setter does not ignore an empty key. A null key throws from
                // Dictionary.
                this.InternalDictionary[key] = value;
                this.isTokenizedStringDirty = true;
            }
        }

        #endregion //this[string key]

        #endregion //IDictionary<string,object> Impl.


        #region ICollection<KeyValuePair<string,object>> Impl.

        #region Add

        /// <summary>
        /// Adds the specified <see cref="KeyValuePair{TKey,TValue}"/> to the <see cref="CustomProperties"/> instance.
        /// </summary>
        /// <param name="item">The <see cref="KeyValuePair{TKey,TValue}"/> to set.</param>
        public void Add(KeyValuePair<string, object> item)
        {
            this.InternalAdd(item.Key, item.Value);
        }

        #endregion //Add

        #region Clear

        /// <summary>
        /// Clears the contents of the <see cref="CustomProperties"/> instance.
        /// </summary>
        public void Clear()
        {
            if (this.HasInternalDictionary)
            {
                this.dictionary.Clear();
                this.isTokenizedStringDirty = true;
            }
        }

        #endregion //Clear

        #region Contains

        /// <summary>
        /// Determines whether the <see cref="CustomProperties"/> instance contains the specified <see cref="KeyValuePair{TKey,TValue}"/>.
        /// </summary>
        /// <param name="item">The <see cref="KeyValuePair{TKey,TValue}"/> to check for existence in the <see cref="CustomProperties"/> instance.</param>
        /// <returns>True if an entry exists; false otherwise.</returns>
        public bool Contains(KeyValuePair<string, object> item)
        {
            return this.HasInternalDictionary &&
                (this.dictionary.ContainsKey(item.Key) && object.Equals(this.dictionary[item.Key], item.Value));
        }

        #endregion //Contains

        #region CopyTo

        /// <summary>
        /// Copies the elements of the <see cref="CustomProperties"/> instance to a specified one-dimensional array of type <see cref="KeyValuePair{TKey,TValue}"/>, starting at the specified array index.
        /// </summary>
        /// <param name="array">The one-dimensional array of type <see cref="KeyValuePair{TKey,TValue}"/> that is the destination of the <see cref="KeyValuePair{TKey,TValue}"/> elements copied from the array. The array must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex)
        {
            if (this.HasInternalDictionary)
            {
                foreach (KeyValuePair<string, object> item in this.dictionary)
                {
                    // No bounds check is done here, so an array that is too small throws during
                    // the copy, after some items have already been written.
                    array.SetValue(item, arrayIndex);
                    arrayIndex++;
                }
            }
        }

        #endregion //CopyTo

        #region Count

        /// <summary>
        /// Returns the number of items in the <see cref="CustomProperties"/> instance.
        /// </summary>
        public int Count
        {
            get
            {
                if (!this.HasInternalDictionary)
                    return 0;

                return this.dictionary.Count;
            }
        }

        #endregion //Count

        #region IsReadOnly

        /// <summary>
        /// Returns false.  There is no option to set the <see cref="CustomProperties"/> instance as read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        #endregion //IsReadOnly

        #region Remove

        /// <summary>
        /// Removes the specified <see cref="KeyValuePair{TKey,TValue}"/> from the <see cref="CustomProperties"/> instance.
        /// </summary>
        /// <param name="item">The <see cref="KeyValuePair{TKey,TValue}"/> to remove.</param>
        /// <returns>True if successful; false otherwise.</returns>
        public bool Remove(KeyValuePair<string, object> item)
        {
            if (!this.HasInternalDictionary)
                return false;

            // Only the key is matched, so the pair is removed even when its value differs from
            // item.Value.
            return this.InternalRemove(item.Key);
        }

        #endregion //Remove

        #endregion //ICollection<KeyValuePair<string,object>> Impl.


        #region IEnumerable<KeyValuePair<string,object>> Impl.

        #region GetEnumerator

        /// <summary>
        /// Returns an <see cref="IEnumerator{KeyValuePair}"/> instance that can be used to iterate the contents of the <see cref="CustomProperties"/> instance.
        /// </summary>
        /// <returns>An enumerator over the name/value pairs.</returns>
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return this.InternalDictionary.GetEnumerator();
        }

        #endregion //GetEnumerator

        #endregion //IEnumerable<KeyValuePair<string,object>> Impl.


        #region IEnumerable Impl.

        #region GetEnumerator

        /// <summary>
        /// Returns an IEnumerator instance that can be used to iterate the contents of the <see cref="CustomProperties"/> instance.
        /// </summary>
        /// <returns>An enumerator over the name/value pairs.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.InternalDictionary.GetEnumerator();
        }

        #endregion //GetEnumerator

        #endregion //IEnumerable Impl.


        #endregion //Methods
    }
}
