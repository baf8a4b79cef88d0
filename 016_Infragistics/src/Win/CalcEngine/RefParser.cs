using System;
using System.Text;
using System.Collections;
using Infragistics.Shared;


namespace Infragistics.Win.CalcEngine
{
    #region RefParser Class

    /// <summary>
    /// This class contains the parsing logic for formula references.
    /// </summary>
    public class RefParser : IEnumerable
    {
    	#region Constant identifier definitions
    
    	// constants identifying different segments of a reference
    	/// <summary>
    	/// Fully qualified identifier.<seealso cref="RefParser.RefParser()">See Also</seealso>
    	/// </summary>
        public const string RefFullyQualifiedString = "//";
        
        /// <summary>
        /// Identifier for '/'
        /// </summary>
        public const char   RefSeperator   = '/';
        
        /// <summary>
        /// Identifier for a '/' in a string
        /// </summary>
        public const string RefSeperatorString = "/";
        
        /// <summary>
        /// Identifier for '('
        /// </summary>
        public const char   RefBeginScope  = '(';
        
        /// <summary>
        /// Identifier for ')'
        /// </summary>
        public const char   RefEndScope    = ')';

        /// <summary>
        /// Separator between the two ends of a range.
        /// </summary>
        public const string RangeSeparator = ":";

        /// <summary>
        /// Separator between the two ends of a range, surrounded by spaces.
        /// </summary>
        public const string RangeSeparatorWithSpaces = " : ";

        /// <summary>
        /// Character used to escape special characters.
        /// </summary>
        public const char   EscapeCharacter = '\\';

        /// <summary>
        /// Character used to quote values.
        /// </summary>
        public const char   QuotesCharacter = '"';

        /// <summary>
        /// Character separating name/value pairs.
        /// </summary>
        public const char   NameValuePairSeparatorCharacter = ',';

        /// <summary>
        /// Character separating a name from its value.
        /// </summary>
        public const char   NameValueSeparatorCharacter = '=';

        #endregion // Constant identifier definitions

        #region Private Data

        private RefParserFlags  flags;
        private ArrayList  tuples = new ArrayList();

        #endregion Private Data

        #region Constructors

		/// <summary>
		/// Default constructor. <seealso cref="RefParser.RefFullyQualifiedString"/>
		/// </summary>
        public RefParser()
        {
        }

		/// <summary>
		/// Parses the formula reference.<seealso cref="RefParser.RefParser()">See Also</seealso>
		/// </summary>
		/// <param name="refName">Reference name.</param>
        public RefParser(string refName) :
            this(refName, false)
        {
        }

        internal RefParser(string refName, bool maintainCase)
        {
            string error = this.ParseReference(refName, maintainCase);
            if (error != null)
                throw new UltraCalcException(error);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="rp">The parser to copy.</param>
        public RefParser(RefParser rp)
        {
			// Each tuple is deep copied, so marking tuples in the copy leaves the source
			// unchanged. The flags are copied as they stand.
			this.flags = rp.flags;
			foreach (RefTuple tuple in rp)
				this.tuples.Add(new RefTuple(tuple));
        }

        #endregion // Constructors

        #region Class properties

        /// <summary>
		/// The total number of tuples in the current instance.
        /// </summary>
        public int TupleCount
        {
            get { return this.tuples.Count; }
        }

        /// <summary>
        /// Provides access to the tuples that comprise a reference. 
        /// The first entry in the reference is at index 0.
        /// </summary>
        public RefTuple this[int index]
        {
            get { return (RefTuple)this.tuples[index]; }
        }

        /// <summary>
        /// Returns a reference to the last tuple in the reference. If
        /// the reference has no tuples then null is returned.
        /// </summary>
        public RefTuple LastTuple
        {
            // Returns null for an empty reference.
            get { return this.TupleCount > 0 ? (RefTuple)this.tuples[this.TupleCount-1] : null; }
        }

		/// <summary>
		/// Next to last tuple.
		/// </summary>
		public RefTuple NextToLastTuple
		{
			get { return this.tuples.Count > 1 ? (RefTuple)this.tuples[this.tuples.Count - 2] : null; }
		}

        /// <summary>
        /// Returns the root name
        /// </summary>
        internal string RootName
        {
            get { return (this.TupleCount > 0 ? this[0].Name : null); }
        }

        /// <summary>
        /// Returns true if the reference is fully qualified and false otherwise.
        /// <seealso cref="RefParser.RefFullyQualifiedString">See Also</seealso>
        /// </summary>
        public bool IsFullyQualified
        {
            get { return (RefParserFlags.FullyQualified & this.flags) != 0; }
        }

        /// <summary>
        /// Returns true if the reference is a root reference. 
        /// If <seealso cref="RefParser.RefFullyQualifiedString">fully qualified</seealso>, then it is not root.
        /// <seealso cref="RefParser.RefSeperator">RefSeperator</seealso>
        /// </summary>
        public bool IsRoot
        {
            get { return (RefParserFlags.Root & this.flags) != 0; }
        }

        /// <summary>
        /// Returns true if the reference is relative and false otherwise.
        /// </summary>
        public bool IsRelative
        {
            get { return !this.IsRoot && !this.IsFullyQualified; }
        }

        /// <summary>
        /// Determines if the parsed reference has a relative index.<seealso cref="RefParser.RefParser()">See Also</seealso><seealso cref="RefParser.RefParser(string)">See Also</seealso>
        /// </summary>
        public bool HasRelativeIndex
        {
            get { return (RefParserFlags.HasRelativeIndex & this.flags) != 0; }
        }

        /// <summary>
        /// Determines if the scope is all.<seealso cref="RefParser.RefParser()">See Also</seealso><seealso cref="RefParser.RefParser(string)">See Also</seealso>
        /// </summary>
        public bool HasScopeAll
        {
            get { return (RefParserFlags.HasScopeAll & this.flags) != 0; }
        }

        /// <summary>
        /// Determines if the inputed index is absolute.<seealso cref="RefParser.RefParser()">See Also</seealso><seealso cref="RefParser.RefParser(string)">See Also</seealso>
        /// </summary>
        public bool HasAbsoluteIndex
        {
            get { return (RefParserFlags.HasAbsoluteIndex & this.flags) != 0; }
        }

        /// <summary>
        /// Determines if the scope is summary.<seealso cref="RefParser.RefParser()">See Also</seealso><seealso cref="RefParser.RefParser(string)">See Also</seealso>
        /// </summary>
        public bool HasSummaryScope
        {
            get { return (RefParserFlags.HasSummaryScope & this.flags) != 0; }
        }

        #endregion // Class properties

        #region Private/Internal Methods

        private void SetFlag(RefParserFlags flag, bool value)
        {
            if (value)
            {
                this.flags |= flag;
            }
            else
            {
                this.flags &= ~flag;
            }
        }

        /// <summary>
        /// Recomputes the summary flags from scratch after the tuple list changes, and tags the
        /// last and next-to-last tuples. It must run after every rebuild of the tuples.
        /// </summary>
        private void MarkIndices()
        {
            // Trim the capacity of the collection to the number of tuples.
            this.tuples.TrimToSize();

            this.flags &= ~(RefParserFlags.HasRelativeIndex | RefParserFlags.HasSummaryScope | 
                            RefParserFlags.HasAbsoluteIndex | RefParserFlags.HasScopeAll);

            if (this.tuples.Count > 0)
            {
                foreach (RefTuple tuple in this.tuples)
                {
                    if (tuple.Scope == RefTuple.RefScope.RelativeIndex)
                    {
                        this.flags |= RefParserFlags.HasRelativeIndex;
                    }

                    if (tuple.Scope == RefTuple.RefScope.All)
                    {
                        // Scope All also counts as a relative index, so HasRelativeIndex is true
                        // for both.
                        this.flags |= (RefParserFlags.HasRelativeIndex | RefParserFlags.HasScopeAll);
                    }

                    if (tuple.Scope == RefTuple.RefScope.Index)
                    {
                        this.flags |= RefParserFlags.HasAbsoluteIndex;
                    }

                    // The loop stops early once all three loop-set flags are on, since nothing
                    // more can change.
                    if (this.HasRelativeIndex && this.HasAbsoluteIndex && this.HasScopeAll)
                        break;
                }

                ((RefTuple)this.tuples[this.tuples.Count - 1]).Last = true;
                if (this.tuples.Count > 1)
                    ((RefTuple)this.tuples[this.tuples.Count - 2]).NextToLast = true;

                // The summary flag is taken from the last tuple only.
                if (((RefTuple)this.tuples[this.tuples.Count - 1]).Scope == RefTuple.RefScope.SummaryValue)
                {
                    this.flags |= RefParserFlags.HasSummaryScope;
                }
            }
        }

        /// <summary>
        /// Marks an RefParser object's relative indices to match corresponding identifiers in target.
        /// <seealso cref="RefParser.RefSeperator">RefSeperator</seealso>
        /// </summary>
        /// <param name="targetRP">The target parser to match tuples with.</param>
        /// <param name="forceLastTuple">Whether a last tuple with a differing identifier is marked regardless of its scope.</param>
        public virtual void MarkRelativeIndices(RefParser targetRP, bool forceLastTuple)
        {
            // Walks both references in step and marks target tuples whose identifiers correspond
            // to indexed or All-scoped tuples in this one. Merge uses the marks when respectMarked
            // is true.
            int thisTupleCount = this.TupleCount;
            int thisInx = 0;
            int targetTupleCount = targetRP.TupleCount;
            int targetInx = 0;

            // When only one side is fully qualified, that side's first tuple is skipped so the
            // following tuples line up. When both sides are fully qualified, the first tuples are
            // compared to each other.
            if (this.IsFullyQualified != targetRP.IsFullyQualified)
            {
                if (this.IsFullyQualified)
                    thisInx++;
                if (targetRP.IsFullyQualified)
                    targetInx++;
            }
            for (; thisInx < thisTupleCount && targetInx < targetTupleCount; thisInx++, targetInx++)
            {
                RefTuple thisTuple = this[thisInx];
                RefTuple targetTuple = targetRP[targetInx];

                if (thisTuple.Type != targetTuple.Type)
                {
                    break;
                }

                if (thisTuple.Type == RefTuple.RefType.Identifier)
                {
                    if (thisTuple.IsSameIdentifier(targetTuple))
                    {
						// When the last tuple carries an index, the tuple before it is marked as
						// well, so the marking extends to the parent.
						if(thisTuple.NextToLast)
						{
							if(this.LastTuple.Scope == RefTuple.RefScope.RelativeIndex ||
								this.LastTuple.Scope == RefTuple.RefScope.All ||
								RefTuple.RefScope.Index == this.LastTuple.Scope)
							{
								targetTuple.Marked = true;
							}
						}

						if ( thisTuple.Scope == RefTuple.RefScope.RelativeIndex ||
							thisTuple.Scope == RefTuple.RefScope.All ||
							RefTuple.RefScope.Index == thisTuple.Scope)
						{
							targetTuple.Marked = true;
						}
                    }
                    else
                    {
                        // A differing identifier is marked only when at least one side is last,
                        // neither side is a summary, and either forceLastTuple is set or this
                        // tuple has an index or All scope. The walk then ends.
                        if ( (thisTuple.Last == false && targetTuple.Last == false) ||
                             thisTuple.Scope == RefTuple.RefScope.SummaryValue ||
                             targetTuple.Scope == RefTuple.RefScope.SummaryValue ||
                             (forceLastTuple == false &&
                              thisTuple.Scope != RefTuple.RefScope.RelativeIndex &&
                              thisTuple.Scope != RefTuple.RefScope.All &&
                              RefTuple.RefScope.Index != thisTuple.Scope) )
                        {
                            break;
                        }

                        targetTuple.Marked = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Merges two parser objects.<seealso cref="RefParser.RefSeperator">RefSeperator</seealso>
        /// </summary>
        public void Merge(RefParser baseRP, RefParser mergeRP, bool respectMarked)
        {
            this.SetFlag(RefParserFlags.FullyQualified, baseRP.IsFullyQualified);
            this.SetFlag(RefParserFlags.Root, baseRP.IsRoot);

            // The flags are set before this check, so a throw leaves them changed.
            if (baseRP.IsRelative)
                throw new UltraCalcException(SR.GetString("Error_RP_MergeRelativeBase"));

            int baseTupleCount = baseRP.TupleCount;
            int baseInx = 0;
            int mergeTupleCount = mergeRP.TupleCount;
            int mergeInx = 0;

            if (baseRP.IsFullyQualified)
            {
                // If the base and merge reference are fully quallified, and
                // the first identifiers don't match, then we don't want to perform
                // the merge. Instead we copy the merge reference into this reference and
                // return.
                if (mergeRP.IsFullyQualified &&
                    baseRP[baseInx].IsSameIdentifier(mergeRP[mergeInx]) == false)
                {
                    for (int inx = 0; inx < mergeRP.TupleCount; inx++)
                        this.tuples.Add(new RefTuple(mergeRP[inx]));

                    this.SetFlag(RefParserFlags.Root, mergeRP.IsRoot);
                    this.MarkIndices();
                    return;
                }
                else
                {
                    this.tuples.Add(new RefTuple(baseRP[baseInx]));
                    baseInx++;
                }
            }
            
            if (mergeRP.IsFullyQualified)
                mergeInx++;

            for ( ; baseInx < baseTupleCount; baseInx++)
            {
                RefTuple baseTuple = baseRP[baseInx];
                if (baseTuple.Type != RefTuple.RefType.Identifier)
                    continue;

                break;
            }

            for ( ; mergeInx < mergeTupleCount; mergeInx++)
            {
                RefTuple mergeTuple = mergeRP[mergeInx];
                if (mergeTuple.Type == RefTuple.RefType.Identifier)
                    break;
            }

            // A relative merge reference is anchored by copying base tuples until one names the
            // merge root, compared case-insensitively, or until the last base tuple is reached.
            if (baseRP.IsRoot && !mergeRP.IsRoot)
            {
                // Raises an out-of-range error if the merge reference has no identifier tuple.
                RefTuple mergeRoot = mergeRP[mergeInx];

                for (; baseInx < baseTupleCount; baseInx++)
                {
                    RefTuple baseRoot = baseRP[baseInx];

                    if (baseRoot.Last ||
                        RefParser.AreStringsEqual(baseRoot.Name, mergeRoot.Name, true))
                        break;

                    this.tuples.Add(new RefTuple(baseRoot));
                }
            }

            while (baseInx < baseTupleCount && mergeInx < mergeTupleCount)
            {
                RefTuple baseTuple  = baseRP[baseInx];
                RefTuple mergeTuple = mergeRP[mergeInx];

                if (baseTuple.Type != RefTuple.RefType.Identifier && 
                    baseTuple.IsSameTuple(mergeTuple))
                {
                    this.tuples.Add(new RefTuple(baseTuple));
                    baseInx++;
                    mergeInx++;
                }
                else if (mergeTuple.Type != RefTuple.RefType.Identifier)
                {
                    mergeInx++;
                }
                else if (baseTuple.Type != RefTuple.RefType.Identifier)
                {
                    baseInx++;
                    this.tuples.Add(new RefTuple(baseTuple));
                }
                else
                {
                    if (!baseTuple.IsSameIdentifier(mergeTuple))
                        break;

                    #region If marked
                    bool isMarked = false;

                    if ( respectMarked )
                    {
                        if ( !mergeTuple.Last )
                        {
                            // The next tuple exists because mergeTuple is not last. A mark on the
                            // final tuple is carried back to its parent.
                            RefTuple nextTuple = mergeRP[mergeInx+1];
                            if ( nextTuple.Last )
                                isMarked = nextTuple.Marked;
                        }

                        isMarked |= mergeTuple.Marked;
                    }

                    if ( isMarked )
                        this.tuples.Add(new RefTuple(mergeTuple.Name));
                    else if ( RefTuple.RefScope.None == mergeTuple.Scope )
                        this.tuples.Add(new RefTuple(baseTuple));
                    else
                        this.tuples.Add(new RefTuple(mergeTuple));
                    #endregion // If marked

                    baseInx++;
                    mergeInx++;
                }
            }

            // Whatever remains of the merge reference is appended, leaving out non-identifier
            // tuples.
            for ( ; mergeInx < mergeTupleCount; mergeInx++)
            {
                RefTuple mergeTuple = mergeRP[mergeInx];
                if (mergeTuple.Type != RefTuple.RefType.Identifier)
                    continue;

                this.tuples.Add(new RefTuple(mergeTuple));
            }
            this.MarkIndices();
        }

        /// <summary>
        /// Builds a new reference by eating parts of the base reference if the merge reference is a fully qualified name.<seealso cref="RefParser.RefSeperator">RefSeperator</seealso>
        /// </summary>
        public void BuildReference(RefParser baseRP, RefParser mergeRP)
        {
            this.SetFlag(RefParserFlags.FullyQualified, baseRP.IsFullyQualified);
            this.SetFlag(RefParserFlags.Root, baseRP.IsRoot);

            if (baseRP.IsRelative)
                throw new UltraCalcException(SR.GetString("Error_RP_MergeRelativeBase"));
            // A fully qualified merge reference is rejected here with the same message as a
            // relative base.
            if (mergeRP.IsFullyQualified)
                throw new UltraCalcException(SR.GetString("Error_RP_MergeRelativeBase"));

            // Starts at the last base tuple, so the base's last tuple is always replaced.
            int baseIdx = baseRP.TupleCount-1;
            int mergeTupleCount = mergeRP.TupleCount;
            int mergeIdx = 0;

            if (!mergeRP.IsRoot)
            {
                for (int inx = 0; inx < mergeTupleCount; inx++)
                {
                    if (mergeRP[inx].Type == RefTuple.RefType.Identifier)
                        break;

                    if (mergeRP[inx].Type == RefTuple.RefType.Parent)
                    {
                        baseIdx--;
                        mergeIdx++;
                    }

                    if (mergeRP[inx].Type == RefTuple.RefType.ExplicitThis)
                        mergeIdx++;
                }
            }
            else
                baseIdx = 1;

            // If the parent steps exceed the base depth, baseIdx becomes 0 or less and no base
            // tuple is copied.
            for (int inx=0; inx < baseIdx; inx++)
                this.tuples.Add(new RefTuple(baseRP[inx]));

            for (int inx = mergeIdx; inx < mergeTupleCount; inx++)
            {
                this.tuples.Add(new RefTuple(mergeRP[inx]));
            }
            this.MarkIndices();
        }

        #endregion Private/Internal Methods

        #region Shared Methods

		/// <summary>
		/// Builds each mask as the product of the ordinals of its special characters, so that a
		/// mask evenly divisible by a char's ordinal is a cheap first test before IndexOf. If the
		/// product stops growing, it has overflowed and the mask is set to 0. Because 0 % n is 0
		/// for any n, the quick test then always passes and IndexOf alone decides.
		/// </summary>
		static RefParser()
		{
			string specialChars = SPECIAL_CHARACTERS;
			long characterMask = mask_specialCharacters;
			for (int i = 0; i < specialChars.Length; ++i)
			{
				char c = specialChars[i];
				// Multiplies the running product by this ordinal. Every ordinal in the set is
				// above 1, so an honest product always grows, and a result no larger than the
				// previous mask means a long overflow.
				long test = characterMask * (int)c;

				// watch for arithmetic overflow
				if (test > characterMask)
					characterMask = test;
				else
				{
					characterMask = 0;
					break;
				}
			}
			mask_specialCharacters = characterMask;

			specialChars = SPECIAL_CHARACTERS_WITHIN_QUOTES;
			characterMask = mask_specialCharactersWithinQuotes;
			for (int i = 0; i < specialChars.Length; ++i)
			{
				char c = specialChars[i];
				long test = characterMask * (int)c;

				// watch for arithmetic overflow
				if (test > characterMask)
					characterMask = test;
				else
				{
					characterMask = 0;
					break;
				}
			}
			mask_specialCharactersWithinQuotes = characterMask;
		}

		internal static bool DoesCharNeedEscaping(char c, bool withinQuotes)
		{
			return withinQuotes
				? DoesCharNeedEscapingWithinQuotes(c)
				: DoesCharNeedEscaping(c);
		}

		// optimized by using a mask of multiple character ordinals
		private static string SPECIAL_CHARACTERS =
			"" + RefBeginScope
				+ RefEndScope
				+ RefSeperator
				+ EscapeCharacter
				+ QuotesCharacter
				+ NameValuePairSeparatorCharacter
				+ NameValueSeparatorCharacter
				+"[]"; 
		/// <summary>
		/// Starts at 1 and is replaced by the static constructor with the product of the
		/// SPECIAL_CHARACTERS ordinals, or 0 if that product overflowed.
		/// </summary>
		static private readonly long mask_specialCharacters = 1;

		internal static bool DoesCharNeedEscaping(char c)
		{
			// The modulo test only screens: a char whose ordinal divides the product but is not in
			// the set also passes it. IndexOf confirms membership, so the result never depends on
			// the mask alone.
			return (mask_specialCharacters % (int)c == 0 && SPECIAL_CHARACTERS.IndexOf(c) >= 0);
		}

		// optimized by using a mask of multiple character ordinals
		private static string SPECIAL_CHARACTERS_WITHIN_QUOTES = ""
			+ EscapeCharacter
			+ QuotesCharacter;
		/// <summary>
		/// Starts at 1 and is replaced by the static constructor with the product of the escape and
		/// quote ordinals.
		/// </summary>
		static private readonly long mask_specialCharactersWithinQuotes = 1;

		internal static bool DoesCharNeedEscapingWithinQuotes(char c)
		{
			// Within quotes only the escape and quote characters are special. The modulo test
			// screens and IndexOf confirms, as in DoesCharNeedEscaping(char).
			return (mask_specialCharactersWithinQuotes % (int)c == 0 && SPECIAL_CHARACTERS_WITHIN_QUOTES.IndexOf(c) >= 0);
		}

        /// <summary>
        /// Determines if the strings x and y are the same with optional case sensitivity.
        /// <seealso cref="RefParser.RefParser(string)">See Also</seealso>
        /// <seealso cref="RefParser.RefFullyQualifiedString">RefFullyQualifiedString</seealso>
        /// </summary>
        /// <param name="x">String one.</param>
        /// <param name="y">String two.</param>
        /// <param name="ignoreCase">Ignore case bool.</param>
        /// <returns>Boolean result.</returns>
        internal static bool AreStringsEqual(string x, string y, bool ignoreCase)
        {
            return RefParser.CompareStrings(x, y, ignoreCase) == 0;
        }

		internal static int CompareStrings(string x, string y, bool ignoreCase)
		{
			return string.Compare(x, y, ignoreCase ? StringComparison.InvariantCultureIgnoreCase : StringComparison.InvariantCulture);
		}

        /// <summary>
        /// Returns a string with all 'special' characters escaped. Helpful for building program input strings, but not intended for user input strings.
        /// <seealso cref="RefParser.RefParser(string)">See Also</seealso>
        /// </summary>
        public static string EscapeString(string text, bool withinQuotes)
        {
            StringBuilder sb = null;
            char[] chars = text.ToCharArray();
			for (int i = 0; i < chars.Length; ++i)
			{
				char c = chars[i];
                // Leading and trailing whitespace outside quotes is escaped as well. This keeps it
                // from being dropped later, since ParseScopeHelper ignores leading whitespace and
                // only trims trailing whitespace after the last escaped character.
                if (RefParser.DoesCharNeedEscaping(c, withinQuotes) ||
					(((0 == i) || (1 + i) == chars.Length) &&
					!withinQuotes && char.IsWhiteSpace(c)))
				{
					if (sb == null)
						sb = new System.Text.StringBuilder(text, 0, i, 2 * chars.Length - i);
					sb.Append(RefParser.EscapeCharacter).Append(c);
				}
				else if (sb != null)
					sb.Append(c);
			}
			// When nothing needed escaping, the same string instance is returned, with no
			// allocation.
			if (sb != null)
				return sb.ToString();
			return text;
        }

        /// <summary>
        /// Returns a string with the 'special' characters unescaped.Escape characters are removed.
        /// </summary>
        public static string UnEscapeString(string text)
        {
            StringBuilder sb = null;

			int charCount = text.Length;
			for (int i = 0; i < charCount; ++i)
			{
				char c = text[i];
				if (RefParser.EscapeCharacter == c)
				{
					if (sb == null)
						sb = new System.Text.StringBuilder(text, 0, i, charCount - 1);
					++i;
					// A trailing lone escape character has no char to copy, so it is simply
					// dropped.
					if (i < charCount)
						sb.Append(text[i]);
				}
				else if (sb != null)
					sb.Append(c);
			}
			if (sb != null)
				return sb.ToString();
			return text;
        }

        /// <summary>
        /// Returns a string with all 'special' characters in a normalized state.
        /// Used to convert text loaded from XML into a normalized 'escaped' state.
        /// </summary>
        public string NormalizeEscapement(string text, bool withinQuotes)
        {
            // Unescaping first makes the result independent of how the input was escaped. For
            // example, both "a\b" and "ab" normalize to "ab", because 'b' is not special.
            return RefParser.EscapeString(RefParser.UnEscapeString(text), withinQuotes);
        }

		internal static RefParser Parse(string refName)
		{
			RefParser refParser = new RefParser(refName);

			return refParser;
		}

		/// <summary>
		/// Parses a multi-value scope specification into a collection of NameValuePair objects
		/// </summary>
		/// <param name="pairs">The scope specification to parse, such as
		/// District = 'All District', Time.Month = 2005.12, IsSomething = true.</param>
		/// <param name="error">After the method has been invoked, if no error occurred then null,
		/// otherwise an error string is returned. </param>
		/// <returns>An array of NameValuePair objects, where the Name member is the name of the
		/// dimension (or other named property) and the Value member is its value.
		/// </returns>
		/// <seealso cref="RefParser.NameValuePair"/>
		public static RefParser.NameValuePair[] ParseNameValuePairs(string pairs, out string error)
		{
			NameValuePair[] nameValuePairs;
			string nonNameValuePairScope;
			error = ParseScopeHelper(pairs, out nameValuePairs, out nonNameValuePairScope);
			return nameValuePairs;
		}

		/// <summary>
		/// Removes whitespace only after lastEscapedCharIndex, so escaped spaces survive. Use -1
		/// when nothing was escaped.
		/// </summary>
		internal static void TrimTrailingSpaces(StringBuilder sb, int lastEscapedCharIndex)
		{
			for (int i = sb.Length - 1; i >= 0 && i > lastEscapedCharIndex; --i)
			{
				if (!char.IsWhiteSpace(sb[i]))
					break;
				sb.Remove(i, 1);
			}
		}

		internal static string ParseScopeHelper(string scope, out RefParser.NameValuePair[] nameValuePairs, out string nonNameValuePairScope)
		{
			nameValuePairs        = null;
			nonNameValuePairScope = null;

			bool   hasError = false;
			string error    = null;

			// The first pass reads Name=Value lists, with values that may be quoted. If it
			// produces no pairs, a second pass reads the whole text as one value, which may also
			// be quoted.
			ScopeParseState state          = ScopeParseState.Column;
			ArrayList       nameValuePairList = new ArrayList(4);
			StringBuilder sbColumn         = new StringBuilder();
			StringBuilder sbValue          = new StringBuilder();
			int           lastEscapedCharIndex   = -1;
			// loop while looking for a valid ColumnName='Standard',D=1 pair
			int charCount = scope.Length;
			int i = 0;
			for (; i < charCount; ++i)
			{
				// convert chararacter seq to string
				char c = scope[i];

				// if we are in escape mode then convert the state
				if (0 != (RefParser.ScopeParseState.Escape & state))
				{
					if (RefParser.ScopeParseState.Column == (RefParser.ScopeParseState.Column & state))
					{
						// Records where the last escaped char landed, so that trailing-space
						// trimming never removes an escaped space.
						lastEscapedCharIndex = sbColumn.Length;
						sbColumn.Append(c);
					}
					else
					{
						lastEscapedCharIndex = sbValue.Length;
						sbValue.Append(c);
					}
					// we are done copying this 'escaped' character
					state ^= ScopeParseState.Escape;
					continue; // next character
				}
				else if (EscapeCharacter == c)
				{
					state |= ScopeParseState.Escape; // go into escape next time 
					continue; // next character
				}

				if (RefParser.ScopeParseState.Quote == (RefParser.ScopeParseState.Quote & state) &&
					QuotesCharacter == c)
				{
					// the end-quote completes the pair
					nameValuePairList.Add(new NameValuePair(sbColumn.ToString(), sbValue.ToString()));
					sbColumn.Length = sbValue.Length = 0;
					lastEscapedCharIndex   = -1;

					state = ScopeParseState.Initial; // we are done parsing this pair
					continue;
				}
				else if (RefParser.ScopeParseState.Quote == (RefParser.ScopeParseState.Quote & state))
				{
					// ignore all characters until the end-quote, except for the escape character
					sbValue.Append(c);
					continue;
				}

				// leading whitespace is ignored
				if (char.IsWhiteSpace(c) &&
					!(ScopeParseState.Column == state && 0 != sbColumn.Length) &&
					!(ScopeParseState.Value  == state && 0 != sbValue .Length))
					continue; // next character


				if (ScopeParseState.Column == state && NameValueSeparatorCharacter == c)
				{
					// An '=' with no name before it is reported as an unescaped character.
					if (0 == sbColumn.Length)
					{
						error = SR.GetString("Error_RT_InvalidTuple_UnescapedCharacter", c, scope, i);
						hasError = true;
						break; // ...exit the loop
					}

					RefParser.TrimTrailingSpaces(sbColumn, lastEscapedCharIndex);

					state = ScopeParseState.Value; // done with the column, now value       
				}
					// a quote starts a quoted value
				else if (ScopeParseState.Value == state && QuotesCharacter == c)
				{
					// A quote is allowed only as the first char of a value.
					if (sbValue.Length > 0)
					{
						error = SR.GetString("Error_RT_InvalidTuple_UnescapedCharacter", c, scope, i);
						hasError = true;
						break; // ...exit the loop
					}

					state = ScopeParseState.Quote;
				}
					// end a 'standard'-quoted value if seperator encountered
				else if (ScopeParseState.Value == state && NameValuePairSeparatorCharacter == c && 0 != sbValue.Length)
				{
					RefParser.TrimTrailingSpaces(sbValue, lastEscapedCharIndex);

					nameValuePairList.Add(new NameValuePair(sbColumn.ToString(), sbValue.ToString()));
					sbColumn.Length = sbValue.Length = 0;
					lastEscapedCharIndex   = -1;

					state = ScopeParseState.Column; // next pair                
				}
					// a "standard" pair list was encountered, possibly pre-spaces in the first item
				else if (ScopeParseState.Initial == state && NameValuePairSeparatorCharacter == c)
					state = ScopeParseState.Column; // next pair
					// unescaped, unquoted 'special' characters are always errors
				else if (RefParser.DoesCharNeedEscaping(c))
				{
					error = SR.GetString("Error_RT_InvalidTuple_UnescapedCharacter", c, scope, i);
					hasError = true;
					break; // ...exit the loop
				}
				else if (ScopeParseState.Column == state)
					sbColumn.Append(c);
				else if (ScopeParseState.Value  == state)
					sbValue.Append(c);
				else
				{
					// invalid scope
					error = SR.GetString("Error_RT_InvalidScope", scope);
					hasError = true;
					break; // ...exit the loop
				}
			}
			if (hasError == false)
			{
				RefParser.TrimTrailingSpaces(sbValue, lastEscapedCharIndex);

				// A final unquoted pair is accepted only if the whole input was consumed with both
				// a name and a value.
				if (i >= (scope.Length) && ScopeParseState.Value == state &&
					0 != sbColumn.Length && 0 != sbValue.Length)
					nameValuePairList.Add(new NameValuePair(sbColumn.ToString(), sbValue.ToString()));
				else if (ScopeParseState.Initial != state || i < scope.Length)
				{
					hasError = true;
					// Only a lone trailing escape leaves the state as exactly Escape. Inside a
					// name or value, the other bits stay set and the generic scope error is given.
					if (RefParser.ScopeParseState.Escape == state)
						error = SR.GetString("Error_RT_InvalidTuple_UnescapedCharacter", scope[scope.Length-1], scope, scope.Length-1);
					else if (RefParser.ScopeParseState.Quote == state)
						error = SR.GetString("Error_RP_MissingEndQuotes", scope);
					else
						error = SR.GetString("Error_RT_InvalidScope", scope);
				}
			}

			// Runs even after a first-pass error when no pairs were found. If this pass completes,
			// it clears the error and yields nonNameValuePairScope, and nameValuePairs stays null.
			if (nameValuePairList.Count <= 0)
			{
				state                = ScopeParseState.Value;
				sbValue.Length       = 0;
				lastEscapedCharIndex = -1;
				charCount = scope.Length;
				for (i = 0; i < charCount; ++i)
				{
					char c = scope[i];

					// if we are in escape mode then convert the state
					if (0 != (RefParser.ScopeParseState.Escape & state))
					{
						lastEscapedCharIndex = sbValue.Length;
						sbValue.Append(c);

						// we are done copying this 'escaped' character
						state ^= ScopeParseState.Escape;
						continue; // next character
					}
					else if (EscapeCharacter == c)
					{
						state |= ScopeParseState.Escape; // go into escape next time 
						continue; // next character
					}

					// Escape is handled above, so this check only sees the Quote state.
					if (QuotesCharacter == c && 0 != (RefParser.ScopeParseState.Quote & state))
					{
						state = ScopeParseState.Initial; // we are done parsing this value
						continue; // next character
					}
					else if (QuotesCharacter == c && RefParser.ScopeParseState.Value == state)
					{
						if (sbValue.Length > 0)
						{
							error = SR.GetString("Error_RT_InvalidTuple_UnescapedCharacter", c, scope, i);
							hasError = true;
							break; // ...exit the loop
						}

						state = ScopeParseState.Quote;
					}
					else if (RefParser.ScopeParseState.Initial == state)
					{
						// whitespace after closing quote is ignored
						if (char.IsWhiteSpace(c))
							continue; // next character

						// invalid value after the closing quote
						error = SR.GetString("Error_RT_InvalidScope_CharactersAfterClosingQuotes", scope, i);
						hasError = true;
						break; // ...exit the loop                
					}
						// skip leading whitespace of the value
					else if (!(RefParser.ScopeParseState.Value == state && 0 == sbValue.Length && char.IsWhiteSpace(c)))
					{
						if (ScopeParseState.Quote != state && RefParser.DoesCharNeedEscaping(c))
						{
							error = SR.GetString("Error_RT_InvalidTuple_UnescapedCharacter", c, scope, i);
							hasError = true;
							break; // ...exit the loop
						}
						else
							sbValue.Append(c);
					}
				}
				if (i >= scope.Length && 0 == ((ScopeParseState.Escape | ScopeParseState.Quote) & state))
				{
					RefParser.TrimTrailingSpaces(sbValue, lastEscapedCharIndex);

					nonNameValuePairScope = sbValue.ToString();
					error = null;
				}
				else if (i >= scope.Length)
				{
					hasError = true;
					if (0 != (ScopeParseState.Escape & state))
						error = SR.GetString("Error_RT_InvalidTuple_UnescapedCharacter", scope[scope.Length-1], scope, scope.Length-1);
					else
						error = SR.GetString("Error_RP_MissingEndQuotes", scope);
				}
			}
			else if (!hasError)
				nameValuePairs = (NameValuePair[])nameValuePairList.ToArray(typeof(NameValuePair));

			return error;
		}


		/// <summary>
		/// Returns an error string, or null on success, instead of throwing, so callers can choose
		/// whether to throw. The flags and the tuple list are reset on every call.
		/// </summary>
		private string ParseReference(string refName, bool maintainCase)
		{
			if (null == refName)
				return SR.GetString("Error_RT_NullRefName");

			int inx;

			if (refName.StartsWith(RefFullyQualifiedString))
			{
				// "//" sets both FullyQualified and Root. IsRelative checks both flags, so a fully
				// qualified reference is never relative.
				this.flags |= RefParserFlags.FullyQualified | RefParserFlags.Root;
				inx = RefParser.RefFullyQualifiedString.Length;
			}
			else if (refName.Length > 0 && RefSeperator == refName[0])
			{
				this.flags &= ~RefParserFlags.FullyQualified; // only needed when reusing a parser instances
				this.flags |= RefParserFlags.Root; // only needed when reusing a parser instances
				inx = 1;
			}
			else
			{
				this.flags &= ~(RefParserFlags.FullyQualified | RefParserFlags.Root); // only needed when reusing a parser instances
				inx = 0;
			}

			this.tuples.Clear(); // only needed when reusing a parser instances

			RefParser.State    state = RefParser.State.Tuple;
			StringBuilder sb    = new StringBuilder();

			for (; inx < refName.Length; inx++)
			{
				char c = refName[inx];

				if (0 != (RefParser.State.Escape & state))
				{
					// The escape character itself was already appended, so the tuple text keeps
					// its escapes. RefTuple receives the still-escaped text.
					sb.Append(c);          // must copy two characters and state goes to 00 after
					state ^= State.Escape; // two characters are copied and we are done

					continue; // next character
				}

				if (EscapeCharacter == c)
				{
					sb.Append(c);
					state |= State.Escape; // go into escape for next character
				}
					// copy everything that we were inside where 'special' characters are normally 'off'
				else if (QuotesCharacter == c && 0 != (RefParser.State.QuotedString & state))
				{
					sb.Append(c);
					// The closing quote clears QuotedString, so separators and parentheses become
					// special again.
					state ^= State.QuotedString; // no be able to parse 'special' characters again.
				}
				else if (0 != (RefParser.State.QuotedString & state))
					sb.Append(c);
				// else look for a version of the ... scope indicators we recognize
				else if (RefSeperator == c && RefParser.State.TupleEnded == state)
					state = RefParser.State.Tuple; // look for another tuple
				else if (RefSeperator == c && RefParser.State.Tuple == state) // end of a tuple
				{
					// Empty segments such as "a//b" or a trailing "/" are rejected with the index
					// of the separator.
					if (0 == sb.Length)
						return SR.GetString("Error_RP_EmptyElement", refName, inx);
					this.tuples.Add(new RefTuple(sb.ToString(), maintainCase));
					sb.Length = 0;
				}
				else if (RefBeginScope == c && RefParser.State.Tuple == state) // start of a scope
				{
					// A scope must follow a name, so a bare "(" at the start of a segment is an
					// error.
					if (0 == sb.Length)
						return SR.GetString("Error_RP_EmptyElement", refName, inx);
					sb.Append(c);
					state |= State.Scope;
				}
				else if (RefEndScope == c && 0 != (RefParser.State.Scope & state))
				{
					// end of a scope
					sb.Append(c);
					this.tuples.Add(new RefTuple(sb.ToString(), maintainCase));
					sb.Length = 0;
					// Scope implies Tuple here, so XOR clears both bits. The result is then
					// exactly TupleEnded, which only a '/' leaves.
					state ^= State.Tuple|State.Scope; // 'and-off' both flags
					state |= State.TupleEnded;
				}
				else if (QuotesCharacter == c && 0 != (RefParser.State.Scope & state))
				{
					sb.Append(c);
					state |= State.QuotedString;
				}
					// special characters that are not allowed in the middle of an identifier
				else if (0 == (RefParser.State.Scope & state))
				{
					// Outside a scope, every special character must be escaped. Inside a scope,
					// they are passed through for RefTuple to parse.
					if (RefParser.DoesCharNeedEscaping(c))
						return SR.GetString("Error_RT_InvalidTuple_UnescapedCharacter", c, refName, inx);
					sb.Append(c);
				}
				else
					// normal character
					sb.Append(c);
			}
			// we don't allow refName's to end with an incomplete escape
			if (RefParser.State.Escape == (RefParser.State.Escape & state))
				return SR.GetString("Error_RT_InvalidTuple_UnescapedCharacter", refName[refName.Length - 1], refName, refName.Length - 1);
			// A state of exactly Tuple means no scope or quote is still open, so the pending text
			// becomes the final tuple.
			if (RefParser.State.Tuple == state)
			{
				if (0 == sb.Length)
				{
					// An input of only "/" or "//" produces no tuples and is reported as an empty
					// reference, not an empty element.
					if (this.tuples.Count <= 0)
						return SR.GetString("Error_RP_EmptyReference", refName);
					return SR.GetString("Error_RP_EmptyElement", refName, inx);
				}
				this.tuples.Add(new RefTuple(sb.ToString(), maintainCase));
				sb.Length = 0;
			}
			else if (0 < sb.Length) // usually because a ')' was encountered after a ',', but there could be other cases
			{
				if (RefParser.State.QuotedString == (RefParser.State.QuotedString & state))
					return SR.GetString("Error_RP_MissingEndQuotes", refName);
				else if (RefParser.State.Scope == (RefParser.State.Scope & state))
					return SR.GetString("Error_RP_MissingCloseParenthesis", refName);
			}

			MarkIndices();

			return null;
		}

        #endregion // Shared Methods

        #region Contains

        /// <summary>
        /// Determines if two references contain tuples.
        /// </summary>
        /// <param name="inputParsed">Used in the comparison.</param>
        /// <returns>True when each tuple of this reference contains the corresponding tuple of the input.</returns>
        public bool Contains(RefParser inputParsed)
        {
            // Tuples are compared position by position, with this reference as the pattern, so a
            // shorter input can never be contained.
            if (inputParsed.TupleCount < this.TupleCount)
                return false;

            IEnumerator thisIEnum   = this.GetEnumerator();
            IEnumerator targetIEnum = inputParsed.GetEnumerator();
            bool hasBase  = thisIEnum.MoveNext();
            // An empty reference on either side throws instead of returning false.
            if (!hasBase)
                throw new UltraCalcException(SR.GetString("Error_RP_ContainsBase"));
            bool hasInput = targetIEnum.MoveNext();
            if (!hasInput)
                throw new UltraCalcException(SR.GetString("Error_RP_ContainsTarget"));

            while (hasBase && hasInput)
            {
                RefTuple thisTuple   = (RefTuple)thisIEnum.Current;
                RefTuple targetTuple = (RefTuple)targetIEnum.Current;

                if (!thisTuple.Contains(targetTuple))
                    return false;

                hasBase  = thisIEnum.MoveNext();
                hasInput = targetIEnum.MoveNext();
            }
            return true;
        }

        /// <summary>
        /// Determines if the input reference is equal to the current element.
        /// </summary>
        /// <param name="inputParsed">The input reference.</param>
        /// <returns>True when input is equal to the current element.</returns>
        public bool IsSubset(RefParser inputParsed)
        {
            // This is the same pairwise walk as Contains, but it uses RefTuple.IsSubset on each
            // pair.
            if (inputParsed.TupleCount < this.TupleCount)
                return false;

            IEnumerator thisIEnum = this.GetEnumerator();
            IEnumerator targetIEnum = inputParsed.GetEnumerator();
            bool hasBase = thisIEnum.MoveNext();
            if (!hasBase)
                throw new UltraCalcException(SR.GetString("Error_RP_ContainsBase"));
            bool hasInput = targetIEnum.MoveNext();
            if (!hasInput)
                throw new UltraCalcException(SR.GetString("Error_RP_ContainsTarget"));

            while (hasBase && hasInput)
            {
                RefTuple thisTuple = (RefTuple)thisIEnum.Current;
                RefTuple targetTuple = (RefTuple)targetIEnum.Current;

                if (!thisTuple.IsSubset(targetTuple))
                    return false;

                hasBase = thisIEnum.MoveNext();
                hasInput = targetIEnum.MoveNext();
            }
            return true;
        }

        #endregion // Contains

        #region ToString

        /// <summary>
        /// Append the reference of the current element to a StringBuilder.
        /// </summary>
        public void ToString(StringBuilder sb)
        {
            // This writes the prefix that matches ParseReference: "//" when fully qualified, "/"
            // for a root, and nothing for a relative reference.
            if (this.IsFullyQualified)
                sb.Append(RefParser.RefFullyQualifiedString);
            else if (this.IsRoot)
                sb.Append(RefParser.RefSeperatorString);

            for (int inx = 0; inx < this.tuples.Count; inx++)
            {
                if (inx > 0)
                    sb.Append(RefParser.RefSeperator);

                ((RefTuple)this.tuples[inx]).ToString(sb);
            }
        }

        /// <summary>
        /// Returns a string representation of the current element.
        /// </summary>
        /// <returns>String representation of current element.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            this.ToString(sb);

            return sb.ToString();
        }

        #endregion // ToString

        #region IEnumerable Methods

        /// <summary>
        /// Implements IEnumerable.GetEnumerator
        /// </summary>
        /// <returns>An enumerator over the tuples of the reference.</returns>
        public IEnumerator GetEnumerator()
        {
            return this.tuples.GetEnumerator();
        }

        #endregion // IEnumerable Methods

        #region Nested Types

        /// <summary>
        /// A name and its value, as parsed from a scope specification.
        /// </summary>
        public class NameValuePair
        {
            private object tag;
            private string name;
            private string value;

            /// <summary>
            /// Creates a pair from a name and a value.
            /// </summary>
            /// <param name="name">The name.</param>
            /// <param name="value">The value.</param>
            public NameValuePair(string name, string value)
            {
                this.name = name;
                this.value = value;
            }

            /// <summary>
            /// The name of the pair.
            /// </summary>
            public string Name
            {
                get { return this.name; }
            }

            /// <summary>
            /// The value of the pair.
            /// </summary>
            public string Value
            {
                get { return this.value; }
            }

            /// <summary>
            /// Any object associated with the pair.
            /// </summary>
            public object Tag
            {
                get { return this.tag; }
                set { this.tag = value; }
            }
        }

        [Flags]
        private enum RefParserFlags : int
        {
            FullyQualified = 1,
            Root = 2,
            HasRelativeIndex = 4,
            HasSummaryScope = 8,
            HasAbsoluteIndex = 16,
            HasScopeAll = 32,
        }

        [Flags]
        private enum ScopeParseState : int
        {
            Initial = 0,
            Escape = 1,
            Column = 2,
            Value = 4,
            Quote = 8,
        }

        [Flags]
        private enum State : int
        {
            Tuple = 1,
            TupleEnded = 2,
            Escape = 4,
            Scope = 8,
            QuotedString = 16,
        }

        #endregion // Nested Types
    }

    #endregion // RefParser Class
}
