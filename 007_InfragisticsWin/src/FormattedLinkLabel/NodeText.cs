#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Security.Permissions;
using System.Drawing.Text;
using System.Diagnostics;

#endregion // Using Directives

namespace Infragistics.Win.FormattedLinkLabel
{
	#region NodeText
	[DebuggerDisplay("{GetType().Name,nq}: {Text}")]
	internal class NodeText : NodeInline
	{
		
		#region Member Variables

		// string contents
		private string text;

		// Width cache is used during generate phase to cache widths of substrings. 
		// Width cache is invalidated on certain events.
		NodeTextCache nodeTextCache;

		#endregion // Member Variables

		#region Constructor/Destructor

		public NodeText() : this((string)null)
		{
		}

		public NodeText(string text)
		{
			this.text = text;
		}

		#endregion // Constructor/Destructor

		#region Properties

		#region Public Properties

		/// <summary>
		/// Gets or sets the text of the node.
		/// </summary>
		public virtual string Text 
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
				this.ResetMeasurementCache(TextMeasureCacheCategory.All);
			}
		}

		#endregion Public Properties

		#region HasMeasurementCache
		internal override bool HasMeasurementCache
		{
			get
			{
				return this.nodeTextCache != null;
			}
		}
		#endregion // HasMeasurementCache

		#endregion // Properties

		#region Methods

		#region Protected/Internal Methods

		#region GetNodeText
		/// <summary>
		/// Return the text associated with this node.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> A version of this method is used internally by the implementation that can escape the text.</p>
		/// </remarks>
		/// <param name="appendStringBuilder">The string builder where this method will append the text of this node to.</param>
		/// <param name="raw"> 
		/// <para><b>true</b> to indicate that the method should return the raw value without escaping it.</para>
		/// <para><b>false</b>  to indicate that the method will escape the contents that include parsable formatted text syntax.</para>
		/// </param>
		protected override void GetNodeText(StringBuilder appendStringBuilder, bool raw)
		{
			string text = this.Text;

			if (text != null)
			{
				if ( raw )
				{
					appendStringBuilder.Append(text);
				}
                else
                {
                    appendStringBuilder.Append(Parser.EscapeText(text, true));
                }
			}
		}
		#endregion // GetNodeText

        #region ResolveSelfAppearance

        /// <summary>
        /// Resolves properties related to the node itself. 
        /// </summary>
        /// <param name="appData">The AppearanceData structure that will be initialized with the node's appearance information.</param>
        /// <param name="info">An <see cref="ResolveAppearanceContext"/> that contains information on which properties need to be resolved.</param>
        protected override void ResolveSelfAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
        {
            // Text nodes never trim; TextTrimming is forced to None and marked as resolved so
            // parents do not override it.
            if ((AppearancePropFlags.TextTrimming & info.flags) != 0)
            {
                appData.TextTrimming = TextTrimming.None;
                info.flags &= ~AppearancePropFlags.TextTrimming;
            }

            base.ResolveSelfAppearance(ref appData, ref info);
        }

        #endregion //ResolveSelfAppearance

        #region CreateUIElement
        public override void CreateUIElement(ref PositionElementsInfo info, ItemBase itemArg)
		{
			TextSectionUIElement textUIElement;
			TextLineItem lineItem = (TextLineItem)itemArg;

			IMETextStyle imeTextStyle = this.StyleIfAllocated != null ? this.StyleIfAllocated.IMETextStyle : IMETextStyle.LineMode;

			TextElemDef elemDef = lineItem.ItemInfo as TextElemDef;
			if (null != elemDef)
			{
				// Text comes from the run range when the item was built by FitLine, and from the
				// character range when it was built per word.
				string str = elemDef.textInfo.GetText(elemDef.startWordIndex, elemDef.endWordIndex);

				textUIElement = info.ContainerElemInfo.CreateTextElement(this, str, imeTextStyle);

				// Build caret positions if editing enabled
				FormattedTextEditInfo editInfo = info.Cache.EditInfo;
				if (null != editInfo)
				{
					FormattedTextEditInfo.Range charRange = elemDef.textInfo.GetCharacterRange(elemDef.startWordIndex, elemDef.endWordIndex);
					textUIElement.CaretRange = charRange;
				}
			}
			else
			{
				string str = this.text.Substring(lineItem.textRange.Start, lineItem.textRange.Length);

				textUIElement = info.ContainerElemInfo.CreateTextElement(this, str, imeTextStyle);

				// Build caret positions if editing enabled
				if (null != info.Cache.EditInfo)
					textUIElement.CaretRange = lineItem.textRange;
			}
			
			textUIElement.Rect = new Rectangle(0, 0, lineItem.size.Width, lineItem.size.Height);

			lineItem.Elem = textUIElement;
			// The baseline is measured from the top: the item height minus its offset from the
			// bottom.
			textUIElement.textBaseLine = lineItem.size.Height - lineItem.Offset;
		}
		#endregion // CreateUIElement

		#region TrimTrailingSpaces
		/// <summary>
		/// Removes a trailing space run from the end of a line item. Returns null when nothing
		/// would remain, either because the item was only space or because trimming emptied it.
		/// </summary>
		public override LineItem TrimTrailingSpaces(ref PositionElementsInfo info, LineItem item)
		{
			if (item.EndsWithSpace)
			{
				if (item.IsSpace)
					return null;

				TextElemDef elemDef = item.ItemInfo as TextElemDef;
				if (null != elemDef)
				{
					// Drops the trailing space run. The remaining span is measured again, since
					// its width no longer matches the sum.
					elemDef.endWordIndex--;

					if (null != elemDef.textInfo)
						item.EndsWithSpace = elemDef.textInfo.IsSpace(elemDef.endWordIndex);

					if (elemDef.endWordIndex < elemDef.startWordIndex)
						return null;
					
					float width = elemDef.textInfo.MeasureWidth(ref info, elemDef.startWordIndex, elemDef.endWordIndex);
					item.size.Width = (int)Math.Ceiling(width);
				}
			}
			return item;
		}
		#endregion // TrimTrailingSpaces

		#region SplitFromLastBreakPoint
		/// <summary>
		/// Splits an item at its last break point into the runs before it and the runs after it;
		/// the break run itself is dropped. If no break point lies strictly inside the item, item1
		/// is the original and item2 is null.
		/// </summary>
		public override void SplitFromLastBreakPoint(ref PositionElementsInfo info, LineItem item, out LineItem item1, out LineItem item2)
		{
			item1 = item;
			item2 = null;

			TextElemDef elemDef = item.ItemInfo as TextElemDef;
			if (null == elemDef)
				return;

			if (elemDef.lastBreakPoint > elemDef.startWordIndex &&
				elemDef.lastBreakPoint < elemDef.endWordIndex)
			{
				// Either half may come back null when its run range is empty.
				item1 = CreateLineItemHelper(elemDef.textInfo, elemDef.startWordIndex, elemDef.lastBreakPoint - 1, ref info);
				if (null != item1)
				{
					// Set flag on newly created item1 so it knows it can line wrap
					item1.CanWrapAfterThisItem	= true;
				}
				item2 = CreateLineItemHelper(elemDef.textInfo, 1 + elemDef.lastBreakPoint, elemDef.endWordIndex, ref info);
			}
		}

		private LineItem CreateLineItemHelper(TextLayoutInfo textInfo, int startWordIndex, int endWordIndex, ref PositionElementsInfo info)
		{
			LineItem ret = null;
			if (startWordIndex <= endWordIndex)
			{
				textInfo.ReMeasure(ref info, startWordIndex, endWordIndex);
				ret = CreateLineItem(textInfo, startWordIndex, endWordIndex, textInfo.GetWidth(startWordIndex, endWordIndex), ref info);
			}
			return ret;
		}
		#endregion // SplitFromLastBreakPoint

		#region CleanUpLineItem
		/// <summary>
		/// Releases this item's hold on the shared layout info, and disposes the info once no item
		/// or layout pass still refers to it.
		/// </summary>
		public override void CleanUpLineItem(LineItem item)
		{
			TextElemDef elemDef = item.ItemInfo as TextElemDef;
			if (null != elemDef)
			{
				TextLayoutInfo textInfo = elemDef.textInfo;
				elemDef.Dispose();

				if (textInfo.referenceCount == 0)
				{
					textInfo.Dispose();
				}
			}
		}
		#endregion // CleanUpLineItem

		#region FitLine
		/// <summary>
		/// Places as many runs as fit on the current line, starting at startWordIndex, and advances
		/// startWordIndex past them. Returns true when the caller should wrap to a new line before
		/// placing more.
		/// </summary>
		private bool FitLine(TextLayoutInfo textInfo, ref int startWordIndex, ref PositionElementsInfo info)
		{
			if (textInfo.IsSpace(startWordIndex))
				info.AddLineBreakPoint();

			// Spaces are dropped at the start of a line, or after an item that already ends in a
			// space, so they do not stack up.
			if (null == info.currLineInfo.LastItem ||
				info.currLineInfo.LastItem.EndsWithSpace)
				textInfo.SkipSpaces(ref startWordIndex);
			
			// end of text?
			if (startWordIndex >= textInfo.WordCount)
				return false;

			bool lineWrapAllowed = info.WrapTextEnabled;
			float dynamicWidth = 0;
			int remainingLineWidth = info.RemainingLineWidth;

			int wordCount = textInfo.WordCount;

			// first determine maximum number of words that will fit on this line based on a fast approximation.
			int i;	// will have last word of the stuff that fit
			for (i = startWordIndex; i < wordCount; i++)
			{
				float curWidth = textInfo.Widths[i];
				if (dynamicWidth + curWidth > remainingLineWidth && 
					lineWrapAllowed)
					break;

				dynamicWidth += curWidth;
			}
			int wordWrapIndex = i - 1;

			// now measure actual width of text
			if (startWordIndex > 0 || wordWrapIndex < wordCount - 1 || wordCount > 32)
			{
				int offset = 0;

				int j;
				// Steps j up while the measured span still fits, or down when even the first guess
				// overflows. The span reached at j == 0 is always kept, so a single overlong run
				// can still be placed.
				for (j = 0; 
					startWordIndex <= wordWrapIndex + j && wordWrapIndex + j < wordCount; )
				{
					float thisWidth = textInfo.MeasureWidth(ref info, startWordIndex, wordWrapIndex + j);
					if (j == 0 || thisWidth <= remainingLineWidth)	// only measure 1st word (even if it doesn't fit)
					{				// since we will put it on a line by itself
						dynamicWidth = thisWidth;
						offset = j;
					}

					if (!lineWrapAllowed)
						break;

					if (j >= 0 && thisWidth < remainingLineWidth)
						j++;	// continue trying to fit words
					else if (j > 0 || thisWidth <= remainingLineWidth)
						break;	// done
					else // thisWidth > lineWidth
						j--;	// back off by 1 to fit
				}
				wordWrapIndex += offset;
				
			}

			// this word will not fit and wrapping is on, but there is nothing
			// we can do about it because we were not provided with a large enough width,
			// so force it to be on this line alone
			bool didMeasure = false;
			// Not even the first run fits. If the line already has an earlier wrap point, wrap
			// there instead; otherwise force this run onto the line alone.
			if (wordWrapIndex < startWordIndex)
			{
				if (info.currLineInfo.HasWrapPoint)
					return true;
				
				wordWrapIndex = startWordIndex;
				textInfo.ReMeasure(ref info, startWordIndex, wordWrapIndex);
				dynamicWidth = textInfo.Widths[startWordIndex];
				didMeasure = true;
			}

			LineItem item = CreateLineItem(textInfo, startWordIndex, wordWrapIndex, dynamicWidth, ref info);

			startWordIndex = 1 + wordWrapIndex;
			// Wrapping is allowed after this item only when more runs of this node follow.
			item.CanWrapAfterThisItem = startWordIndex < wordCount;

			info.AddLineItem(item);

			// update run index
			startWordIndex = 1 + wordWrapIndex;

			// draw another line if available
			if (startWordIndex < wordCount)
			{
				info.AddLineBreakPoint();
				// After a forced overlong run, no wrap is requested, so the next run continues on
				// the same line.
				return (!didMeasure);
			}

			return false;
		}

		/// <summary>
		/// Builds the line item for runs startIndex through endIndex and records where it may later
		/// be split. The width is rounded up to whole pixels, so 12.1 becomes 13.
		/// </summary>
		private LineItem CreateLineItem(TextLayoutInfo textInfo, int startIndex, int endIndex, float textWidth, ref PositionElementsInfo info)
		{
			Size size = new Size( (int)Math.Ceiling(textWidth), textInfo.FontHeight);

			TextElemDef elemDef = new TextElemDef(textInfo, startIndex, endIndex);
			TextLineItem lineItem = new TextLineItem(this, size, elemDef);

			if (LineItem.LineItemOffsetType.FromBottomBaseLine == lineItem.OffsetType)
				lineItem.Offset = textInfo.FontDescent;
			else if (LineItem.LineItemOffsetType.FromTopBaseLine == lineItem.OffsetType)
				lineItem.Offset = textInfo.FontAscent;

			NodeTextCacheWithSubOrSuperScript nodeTextInfoWithSubOrSuper = this.nodeTextCache as NodeTextCacheWithSubOrSuperScript;
			if (nodeTextInfoWithSubOrSuper != null)
			{
				if (VerticalAlignment.Super == this.VerticalAlignmentResolved )
				{					
					// Change the offset since this node is a subscript or superscript node.
					// The offset is decreased since we want this to be super scripted.
 					lineItem.Offset -= (int)Math.Ceiling((double)(nodeTextInfoWithSubOrSuper.FontHeightInvariant * PositionElementsCache.FONT_VARIANT_POSITION_SUPERSCRIPT_OFFSET_PERCENTAGE) );                    
				}
				else if (VerticalAlignment.Sub == this.VerticalAlignmentResolved) 
				{
					// Change the offset since this node is a subscript or superscript node.
					// The offset is increased since we want this to be sub scripted.
					lineItem.Offset += (int)Math.Ceiling((double)(nodeTextInfoWithSubOrSuper.FontHeightInvariant * PositionElementsCache.FONT_VARIANT_POSITION_SUBSCRIPT_OFFSET_PERCENTAGE));                
				}
			}

			// need to indicate if this item begins with a space
			lineItem.BeginsWithSpace = textInfo.IsSpace(startIndex);
			lineItem.EndsWithSpace = textInfo.IsSpace(endIndex);
			lineItem.IsSpace = startIndex == endIndex && lineItem.BeginsWithSpace;

			// The last break point sits just before the final run when the item does not end in a
			// space. SplitFromLastBreakPoint then splits around it.
			elemDef.lastBreakPoint = !lineItem.EndsWithSpace && startIndex < endIndex ? 
				elemDef.endWordIndex - 1 : -1;
			lineItem.ContainsBreakPoint = elemDef.lastBreakPoint >= 0;
			return lineItem;
		}

		/// <summary>
		/// Adds a line item for a per-word layout. It addresses characters through textRange rather
		/// than run indices, so it carries no TextElemDef.
		/// </summary>
		internal LineItem AddLineItem(ref PositionElementsInfo info, int startIndex, int length, SizeF sizeF, bool isSpace, int fontAscent, int fontDescent, bool beginsWithSpace = false, bool endsWithSpace = false)
		{
			Size bounds = Size.Ceiling(sizeF);

			TextLineItem lineItem = new TextLineItem(this, bounds, null);
			lineItem.textRange = new FormattedTextEditInfo.Range(startIndex, length);
			lineItem.IsSpace = isSpace;
			lineItem.BeginsWithSpace = beginsWithSpace;
			lineItem.EndsWithSpace = endsWithSpace;
			
			if (LineItem.LineItemOffsetType.FromBottomBaseLine == lineItem.OffsetType)
				lineItem.Offset = fontDescent;
			else if (LineItem.LineItemOffsetType.FromTopBaseLine == lineItem.OffsetType)
				lineItem.Offset = fontAscent;

			NodeTextCacheWithSubOrSuperScript nodeTextInfoWithSubOrSuper = this.nodeTextCache as NodeTextCacheWithSubOrSuperScript;
			if (nodeTextInfoWithSubOrSuper != null)
			{
				if (VerticalAlignment.Super == this.VerticalAlignmentResolved)
				{
					// Change the offset since this node is a subscript or superscript node.
					// The offset is decreased since we want this to be super scripted.
					lineItem.Offset -= (int)Math.Ceiling((double)(nodeTextInfoWithSubOrSuper.FontHeightInvariant * PositionElementsCache.FONT_VARIANT_POSITION_SUPERSCRIPT_OFFSET_PERCENTAGE));
				}
				else if (VerticalAlignment.Sub == this.VerticalAlignmentResolved)
				{
					// Change the offset since this node is a subscript or superscript node.
					// The offset is increased since we want this to be sub scripted.
					lineItem.Offset += (int)Math.Ceiling((double)(nodeTextInfoWithSubOrSuper.FontHeightInvariant * PositionElementsCache.FONT_VARIANT_POSITION_SUBSCRIPT_OFFSET_PERCENTAGE));
				}
			}

			info.AddLineItem(lineItem);

			return lineItem;
		}
		#endregion // FitLine

		#region PositionSelf
		/// <summary>
		/// Lays the text out by one of two paths. The first fits whole runs per line through
		/// TextLayoutInfo. The second emits one line item per space or non-space word when every
		/// word must be placed on its own, or when the first path was dropped.
		/// </summary>
		protected override void PositionSelf(ref PositionElementsInfo info)
		{
			// Get the font
			Font font = info.Cache.GetFont(this, true);

			info.Cache.InitializeTextSmoothingMode(this);

            TextRenderingMode? textRenderingMode = info.Cache.EditInfo != null
                ? info.Cache.EditInfo.Owner.GetTextRenderingMode(info.Cache.EditInfo.OwnerContext)
                : (TextRenderingMode?)null;
            // Must run before the cache is read. A changed font or rendering mode discards all
            // cached metrics.
            this.VerifyNodeTextCache(font, textRenderingMode);

			if (PositionSelfFromCache(ref info))
			{
				return;
			}


			string text = this.Text;
			if (text == null || text.Length == 0)
			{
				return;
			}

			// compute maximum text height in our font
			TextLayoutInfo textInfo = null;

			bool hasMeasurementCache = HasMeasurementCache;

			bool shouldBreakOnEveryWord = ShouldBreakOnEveryWord(info);

			// If any part of the text needs to be aligned then we must break on every word to 
			// honor each word's (or character for CJK methods) physical dimensions.
			if ( !shouldBreakOnEveryWord )
			{
				// get the width of each run of text as well as its height.
				if (hasMeasurementCache && nodeTextCache.Widths != null)
				{
					// Reuses the cached run boundaries and widths instead of measuring again. This
					// relies on the text not having changed since they were cached, because Text
					// setters reset the cache.
					textInfo = new TextLayoutInfo(text, info.WrapTextEnabled, font, this.nodeTextCache);
				}
				else
				{
					textInfo = new TextLayoutInfo(text, info.WrapTextEnabled, font);
					textInfo.Measure(ref info);

                    // Sub- and superscript nodes also cache the metrics of the normal-size font.
                    // CreateLineItem uses them to compute the vertical shift.
                    if (!this.IsSubOrSuperscriptResolved)
						this.nodeTextCache = new NodeTextCache(font, textRenderingMode,
							textInfo.FontHeight,
							textInfo.FontDescent,
							textInfo.FontAscent,
							textInfo.Widths,
							textInfo.Words,
							textInfo.Spaces);
                    else
                    {
                        Font fontNormal = info.Cache.GetFont(this, false);
                        TextLayoutInfo textInfoNormal = new TextLayoutInfo("x", info.WrapTextEnabled, fontNormal);
                        textInfoNormal.Measure(ref info);
                        this.nodeTextCache = new NodeTextCacheWithSubOrSuperScript(font, textRenderingMode,
                            textInfo.FontHeight,
                            textInfo.FontDescent,
                            textInfo.FontAscent,
                            textInfo.Widths,
                            textInfo.Words,
                            textInfo.Spaces,
                            textInfoNormal.FontHeight,
                            textInfoNormal.FontDescent,
                            textInfoNormal.FontAscent);
                    }
				}

				// dispose the textinfo once it is no longer referenced.
				textInfo.referenceCount++;

				// The lines that get inserted by the embeddeds are NOT
				// always the same height as the existing lines, so this check
				// is done before the loop.
				if ( info.currLineInfo.HasFloatingObjects )
				{
					// A probe item for the first run checks whether floating objects change the
					// available width. If so, the fast path is dropped in favour of per-word
					// items.
					LineItem testLineItem =CreateLineItem(textInfo, 0,0, textInfo.GetWidth(0,0), ref info );

					if (info.AffectsAvailableWidth(testLineItem))
					{
						textInfo.Dispose();
						textInfo = null;
					}
				}
			}

			if ( null != textInfo )
			{
				for ( int curIndex = 0; curIndex < textInfo.WordCount; )
				{
					bool retValue = FitLine(textInfo, ref curIndex, ref info);
					if ( retValue )
					{
						info.WrapLine(true);
					}
				}

				// dispose the textinfo once it is no longer referenced.
				textInfo.referenceCount--;
			}
			else
			{
				int strLen = text.Length;
				int i = 0;

				// Leading whitespace is dropped at the start of a line, or after an item ending in
				// a space, as in FitLine.
				if ( info.currLineInfo.LastItem == null || info.currLineInfo.LastItem.EndsWithSpace )
				{
					// Eat up all spaces at the beginning of the string
					while (i < strLen && Infragistics.Win.FormattedLinkLabel.Parser.IsWhiteSpace(text, i)) 
						i++;
				}
				
				if (i < strLen)
				{
					// get the height of the font only since the string is empty
					if (! hasMeasurementCache )
					{
						int fontDescent, fontHeight, fontAscent;
						TextLayoutInfo.GetDescentAndHeight(ref info, font, out fontHeight, out fontDescent, out fontAscent);

                        if (!this.IsSubOrSuperscriptResolved)
							this.nodeTextCache = new NodeTextCache(font, textRenderingMode, fontHeight, fontDescent, fontAscent);
                        else
                        {
                            int fontDescentNormal, fontHeightNormal, fontAscentNormal;
                            Font fontNormal = info.Cache.GetFont(this, false);
                            TextLayoutInfo.GetDescentAndHeight(ref info, fontNormal, out fontHeightNormal, out fontDescentNormal, out fontAscentNormal);
                            this.nodeTextCache = new NodeTextCacheWithSubOrSuperScript(font, textRenderingMode, fontHeight, fontDescent, fontAscent, fontHeightNormal, fontDescentNormal, fontAscentNormal);
                        }
					}

					long wordCount = 0;

					// divide string into words (runs of same-category chars) and add line items
					// for each word.
					// This prevents linewrapping from occurring between a numeral and its punctuation
					// as well as linewrapping in the middle of a non-english (CJK) run of text.
					int wordStartIndex = i;
					bool lastCharWasSpace = Parser.IsWhiteSpace(text, wordStartIndex);

					// At the end of the text, curIndex == len is treated as a type change so the
					// final word is flushed.
					for (int curIndex = 1 + wordStartIndex, len = text.Length; curIndex <= len; curIndex++)
					{
						// Have to account for the last char in the string
						bool curCharIsSpace = (curIndex != len) ? Parser.IsWhiteSpace(text, curIndex) : !lastCharWasSpace;
						if (curCharIsSpace != lastCharWasSpace)
						{
							System.Drawing.SizeF bounds;

							int curWordLength = curIndex - wordStartIndex;
							bounds = this.nodeTextCache.GetWordSize(info, text, wordStartIndex, curWordLength, font);

							wordCount++;

							// The vertical offset comes from the cached metrics, which are set
							// either above or on an earlier pass.
							AddLineItem(ref info, wordStartIndex, curWordLength, bounds, lastCharWasSpace,
								nodeTextCache.FontAscent,
								nodeTextCache.FontDescent, lastCharWasSpace, lastCharWasSpace );

							wordStartIndex = curIndex;
							lastCharWasSpace = curCharIsSpace;
						}
					} // for(...)
				} // if(i < strLen)
			}// if ( null != textInfo )... else...
		}
		#endregion // PositionSelf

		internal void Insert( int pos, string textToInsert )
		{
			string text = this.Text;
			text = text.Insert( pos, textToInsert );
			this.Text = text;
		}

		#region PrefixCaretPositionCount
		internal override int PrefixCaretPositionCount
		{
			get
			{
				if (null == this.text)
					return 0;

				return this.text.Length;
			}
		}
		#endregion // PrefixCaretPositionCount

		#region RemovePrefixCaretPositions
		/// <summary>
		/// Removes the part of the range that overlaps this text, then drops all cached
		/// measurements.
		/// </summary>
		internal override void RemovePrefixCaretPositions(FormattedTextEditInfo.Range range)
		{
			if (null != this.text)
			{
				FormattedTextEditInfo.Range thisRange = new FormattedTextEditInfo.Range(0, this.text.Length);
				thisRange.Intersect(range);

				this.text = this.text.Remove(thisRange.Start, thisRange.Length);

				// Cache needs to be reinitialized so the new text is accounted for
				this.ResetMeasurementCache(NodeBase.TextMeasureCacheCategory.All);
			}
		}
		#endregion // RemovePrefixCaretPositions

		#region Split
		/// <summary>
		/// Splits this text node based on where to insert the new text and inserts the new text.
		/// </summary>
		/// <param name="caretPosition">Position to insert the new text at.</param>
		/// <returns>true on success otherwise returns false.</returns>
		/// <remarks>
		/// <p class="note"><b>Note:</b> Old text node text value gets split into two. Two new sibling text node are created that have their
		/// text values based on the splitting done based on caretPosition. A new text node is created that has its text set to the new text specified.
		/// The three newly created text nodes are inserted between the old sibling text nodes. Old sibling node is removed at the end.</p>
		/// </remarks>
		internal bool Split(int caretPosition)
		{
			// Takes everything from caretPosition to the end as the middle part.
			return this.Split(caretPosition, this.PrefixCaretPositionCount - caretPosition);
		}

		/// <summary>
		/// Splits this text node based on where to insert the new text and inserts the new text.
		/// </summary>
		/// <param name="caretPosition">Position to split the text node at.</param>
		/// <returns>true on success otherwise returns false.</returns>
		/// <remarks>
		/// <p class="note"><b>Note:</b> Old text node text value gets split into two. Two new sibling text node are created that have their
		/// text values based on the splitting done based on caretPosition. A new text node is created that has its text set to the new text specified.
		/// The three newly created text nodes are inserted between the old sibling text nodes. Old sibling node is removed at the end.</p>
		/// </remarks>
		internal bool Split(int caretPosition, int length)
		{
			string text = this.Text;

			if (length == 0 || length >= text.Length || caretPosition >= text.Length)
				return false;

			// Clamps the length so the range stays inside the text.
			if (caretPosition + length > text.Length)
				length = text.Length - caretPosition;

			string firstText = caretPosition > 0 ? text.Substring(0, caretPosition) : null;
			string middleText = text.Substring(caretPosition, length);
			string lastText = caretPosition + length < text.Length ? text.Substring(caretPosition + length, text.Length - (caretPosition + length)) : null;

			// Cloned Text node that takes the textvalue of the first text.
			NodeText firstNewTextNode = null;
			// Cloned Text node that takes the textvalue of the text specified.
			NodeText middleNewTextNode = null;
			// Cloned Text node that takes the textvalue of remainder text of the darrived from the split.
			NodeText lastNewTextNode = null;

			// This text node retains the text before the location of new text.
			if (firstText != null)
			{
				// Create new text element. Clone self doesn't set the text value 
				// here since the firstText might be a substr of this text.
				firstNewTextNode = this;
				// Setting Text resets this node's cache, because its words and widths described
				// the old text.
				firstNewTextNode.Text = firstText;
			}

			middleNewTextNode = firstNewTextNode == null ? this : (NodeText)this.CloneSelf();
			middleNewTextNode.Text = middleText;

			// This text node retains the text after the location of new text.
			if (lastText != null)
			{
				lastNewTextNode = (NodeText)this.CloneSelf();
				lastNewTextNode.Text = lastText;
			}

			if (!object.ReferenceEquals(this, middleNewTextNode))
				this.InsertSiblingNode(middleNewTextNode);

			if (lastNewTextNode != null)
			{
				middleNewTextNode.InsertSiblingNode(lastNewTextNode);

				// The new node is cloned from this one, so its cached words and widths describe
				// the old text and must be cleared.
				lastNewTextNode.ResetMeasurementCache(NodeBase.TextMeasureCacheCategory.WidthsWordsAndSpaces);
			}
			return true;
		}
		#endregion // Split

		#region GetWhiteSpaceCaretPosition
		/// <summary>
		/// Searches from startPos, moving backwards when prev is true and forwards otherwise, for
		/// the nearest whitespace character. Returns its index, or -1 if none is found before the
		/// end of the text.
		/// </summary>
		internal int GetWhiteSpaceCaretPosition(int startPos, bool prev)
		{
			string text = this.Text;
			int k = startPos;
			while (k >= 0 && k < text.Length)
			{
				if (Parser.IsWhiteSpace(text[k]))
					return k;

				// move in the right direction.
				k += prev ? -1 : 1;
			}

			return -1;
		}
		#endregion // GetWhiteSpaceCaretPosition

		#region IsValidPosition
		internal bool IsValidPosition(int pos)
		{
			string text = this.Text;
			return (text != null && pos >= 0 && pos < text.Length);
		}
		#endregion // IsValidPosition

		#region IsWhiteSpace
		internal bool IsWhiteSpace(int pos)
		{
			return Parser.IsWhiteSpace(this.Text, pos);
		}
		#endregion	//IsWhiteSpace
		internal TextSmoothingMode TextSmoothingMode
		{
			get
			{
				NodeBase node = this.Parent;
				while (node != null)
				{
					StyleInfo style = node.StyleIfAllocated;
					if (style != null && style.TextSmoothingMode != TextSmoothingMode.Default)
						return style.TextSmoothingMode;

					node = node.Parent;
				}

				return TextSmoothingMode.Default;
			}
		}

		#region ShouldBreakOnEveryWord
		// Determines when to measure the text on every word which
		// will obey TextPart.TextHorizontalAlignmentResolved and TextPart.TextVerticalAlignmentResolved.
		//
		private bool ShouldBreakOnEveryWord( PositionElementsInfo info )
		{
			if ( LineAlignment.Justify == info.LineAlignment ||
				LineAlignment.Distributed == info.LineAlignment )
				return true;

			LinkEditorInfo ei = info.Cache.Owner as LinkEditorInfo;
			if ( null == ei )
				return false;

			FormattedLinkEditor lbl = ei.Editor;

			switch ( lbl.TextSectionBreakMode )
			{
				case TextSectionBreakMode.Word:
					return true;
				case TextSectionBreakMode.OnlyWhenNecessary:
					return false;
				case TextSectionBreakMode.Default:
					// FormattedTextEditor cannot support editing when the text is drawn with GDI+
					return lbl.SupportsEditing && !info.Cache.UseGDIOrThemedHelper( );
			}

			return false;
		}
		#endregion // ShouldBreakOnEveryWord

		#region ResetMeasurementCacheHelper
		/// <summary>
		/// All categories together discard the whole cache, font metrics included. Other
		/// combinations clear only the matching arrays, so the next layout measures them again.
		/// </summary>
		internal override void ResetMeasurementCacheHelper(NodeBase.TextMeasureCacheCategory textMeasureCacheCategories)
		{
			base.ResetMeasurementCacheHelper(textMeasureCacheCategories);

			if (this.nodeTextCache == null)
				return;

			if (textMeasureCacheCategories == NodeBase.TextMeasureCacheCategory.All)
			{
				this.nodeTextCache = null;
				return;
			}

			if ((textMeasureCacheCategories & NodeBase.TextMeasureCacheCategory.Widths) == NodeBase.TextMeasureCacheCategory.Widths)
				this.nodeTextCache.Widths = null;

			if ((textMeasureCacheCategories & NodeBase.TextMeasureCacheCategory.Words) == NodeBase.TextMeasureCacheCategory.Words)
				this.nodeTextCache.Words = null;

			if ((textMeasureCacheCategories & NodeBase.TextMeasureCacheCategory.Spaces) == NodeBase.TextMeasureCacheCategory.Spaces)
				this.nodeTextCache.Spaces = null;
		}
		#endregion // ResetMeasurementCacheHelper

		#region VerifyNodeTextCache
		internal void VerifyNodeTextCache(Font font, TextRenderingMode? textRenderingMode)
		{
			if (this.nodeTextCache == null)
				return;

			if (!this.nodeTextCache.FontData.IsSameAs(font))
			{
				this.ResetMeasurementCache(NodeBase.TextMeasureCacheCategory.All);
				return;
			}

			if (this.nodeTextCache.TextRenderingMode != textRenderingMode)
				this.ResetMeasurementCache(NodeBase.TextMeasureCacheCategory.All);
		}
		#endregion // VerifyNodeTextCache

		#endregion // Protected/Internal Methods

		#region Base Class Overrides

		public override string ToString()
		{
			return string.Format("{0} - '{1}'", this.GetType().Name, this.Text);
		}

		#endregion // Base Class Overrides

        #endregion Methods

		#region TextLineItem class

		internal class TextLineItem : LineItem
		{
			internal bool textRangeReducedbyOne = false;
			internal bool isLastLineItemInBlock = false;
			internal FormattedTextEditInfo.Range textRange;

			internal TextLineItem(NodeBase node, Size size, object itemInfo) : base(node, size, itemInfo) { }

			internal string GetText()
			{
				TextElemDef textElem = this.ItemInfo as TextElemDef;
				if (textElem != null)
					return textElem.textInfo.GetText(textElem.startWordIndex, textElem.endWordIndex);

				NodeText nodeText = this.Node as NodeText;
				if (nodeText != null)
					return nodeText.text.Substring(this.textRange.Start, textRange.Length);

				return string.Empty;
			}
			#region Base Class Overrides

			public override string ToString()
			{
				return string.Format("{0} - '{1}'", this.GetType().Name, this.GetText());
			}

			#endregion // Base Class Overrides
		}

		#endregion // TextLineItem class

		#region TextElemDef class

		internal class TextElemDef : IDisposable
		{
			internal TextLayoutInfo textInfo;
			internal int startWordIndex		= 0;
			internal int endWordIndex		= 0;
			internal int lastBreakPoint		= -1;

			/// <summary>
			/// Each TextElemDef adds one to the shared info's reference count. Dispose must balance
			/// it, or the info is never disposed.
			/// </summary>
			internal TextElemDef(TextLayoutInfo textInfo, int startWordIndex, int endWordIndex)
			{
				this.textInfo		= textInfo;
				this.startWordIndex	= startWordIndex;
				this.endWordIndex	= endWordIndex;
				if (textInfo.IsSpace(endWordIndex))
					lastBreakPoint = endWordIndex;
				else if (startWordIndex < endWordIndex)
					lastBreakPoint = endWordIndex - 1;
				else
					lastBreakPoint = -1;

				textInfo.referenceCount++;
			}

			#region IDisposable implementation

			public void Dispose()
			{
				textInfo.referenceCount--;
			}

			#endregion // IDisposable implementation
		}

		#endregion // TextElemDef class

		#region TextLayoutInfo
		internal class TextLayoutInfo : IDisposable
		{
			private string		text;
			private int[]		words;
			private float[]		widths;
			private bool[]	    spaces;
			private	Font		font;
			private	int			fontHeight;
			private	int			fontDescent;
			private	int			fontAscent;
			private bool		wrapText;

			internal int		referenceCount = 0;

			internal TextLayoutInfo(string text, bool wrapText, Font font)
			{
				this.text = text;
				this.font	 = font;
				this.wrapText = wrapText;

				CreateWordsArray();
			}

			internal TextLayoutInfo(string text, bool wrapText, Font font, NodeTextCache nodeTextCache)
			{
				this.text = text;
				this.font	 = font;
				this.wrapText = wrapText;
				this.fontHeight = nodeTextCache.FontHeight;
				this.fontDescent = nodeTextCache.FontDescent;
				this.fontAscent = nodeTextCache.FontAscent;
				this.words = nodeTextCache.Words;
                this.widths = nodeTextCache.Widths;
				this.spaces = nodeTextCache.Spaces;
			}

			#region Internal properties

			internal string Text { get { return this.text; } }
			internal Font Font { get { return this.font; } }
			internal int FontHeight { get { return this.fontHeight; } }
			internal int FontDescent { get { return this.fontDescent; } }
			internal int FontAscent { get { return this.fontAscent; } }

			#endregion // Internal properties

			#region Internal accessors

			/// <summary>
			/// The words array holds one more entry than there are runs: the last entry is
			/// text.Length, so run k spans words[k] up to words[k+1]. Example: "ab  cd" gives words
			/// {0,2,4,6} and WordCount 3.
			/// </summary>
			internal int WordCount { get { return this.words.Length - 1; } }
			internal int []Words { get { return this.words; } }
			internal float []Widths { get { return this.widths; } }
			public bool[] Spaces
			{
				get { return this.spaces; }
                set { this.spaces = value; }
			}

			internal string GetText(int startWordIndex, int endWordIndex)
			{
				return Parser.Substring(this.text, words[startWordIndex], this.words[1 + endWordIndex] - this.words[startWordIndex]);
			}

			internal FormattedTextEditInfo.Range GetCharacterRange(int startWordIndex, int endWordIndex) 
			{
				return new FormattedTextEditInfo.Range(this.words[startWordIndex], this.words[1 + endWordIndex] - this.words[startWordIndex]);
			}

			internal bool IsSpace(int wordIndex)
			{
				return this.spaces[wordIndex];
			}

			internal float MeasureWidth(ref PositionElementsInfo info, int startWordIndex, int endWordIndex)
			{
				int startIndex = this.words[startWordIndex];
				int endIndex = this.words[1 + endWordIndex];

				return info.Cache.MeasureText(this.text, startIndex, endIndex - startIndex, this.Font).Width;
			}

			internal void Measure(ref PositionElementsInfo info)
			{
				float totalWidth;

				this.widths = info.Cache.MeasureParts(this.text, this.words, this.font, out totalWidth);
				TextLayoutInfo.GetDescentAndHeight(ref info, this.font, out this.fontHeight, out this.fontDescent, out this.fontAscent);
			}

			/// <summary>
			/// Tries GDI text metrics first when GDI drawing is in use. If that throws, it falls
			/// back to the GDI+ font family cell metrics.
			/// </summary>
			internal static void GetDescentAndHeight(ref PositionElementsInfo info, Font font, out int height, out int descent, out int ascent)
			{
				if (info.Cache.UseGDIOrThemedHelper())
				{
					try
					{
						SecurityPermission secPerm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
						if (Utilities.CanAssert)
							secPerm.Assert();

						NativeWindowMethods.TextMetric textMetrics = Utilities.GetGDITextMetrics(info.Cache.Graphics, font);

						// Height is the measured height of the string "hg", rounded up, rather
						// than tmHeight.
						height = (int)Math.Ceiling(info.Cache.MeasureTextGDIOrThemed("hg", font).Height);
						descent = textMetrics.tmDescent;
						ascent = textMetrics.tmAscent;

						return;
					}
					catch
					{
						// If there is an exception, use the logic below to try computing the values.
					}
				}

				FontFamily ff = font.FontFamily;

				int cellDescent = ff.GetCellDescent(font.Style);
				int cellAscent = ff.GetCellAscent(font.Style);
				int emHeight = ff.GetEmHeight(font.Style);

				// Get the font height by using GetHeight. Use other font
				// metric functions to get descent and ascent.
				float fltHeight = font.GetHeight(info.Cache.Graphics);

				height      = (int)Math.Ceiling(fltHeight);
				// Scales the design-unit cell descent to pixels. Example: height 16, cell descent
				// 434, em height 2048 gives 16·434/2048 = 3.39, rounded up to 4.
				descent     = (int)Math.Ceiling(fltHeight * cellDescent / emHeight);
				ascent      = (int)Math.Ceiling(fltHeight * cellAscent / emHeight);
			}

			internal void ReMeasure(ref PositionElementsInfo info, int startWordIndex, int endWordIndex)
			{
				float totalWidth;
				info.Cache.ReMeasureParts(this.text, this.words, this.widths, startWordIndex, endWordIndex, this.font, out totalWidth);
			}

			#endregion // Internal accessors

			#region Private Methods

			/// <summary>
			/// Splits the text into alternating runs of space and non-space characters. With
			/// wrapping off, only leading and trailing whitespace become separate runs, so the
			/// middle stays one unbreakable run. Reads text[0], so the text must not be empty.
			/// </summary>
			private void CreateWordsArray()
			{
				List<bool> charTypes = new List<bool>();
				List<int> charIndices = new List<int>();
				bool lastCharWasSpace = Parser.IsWhiteSpace(text, 0);

				charIndices.Add(0);
				charTypes.Add(lastCharWasSpace);

				if ( this.wrapText )
				{
					for (int i = 1; i < text.Length; i++)
					{
						bool isSpace = Parser.IsWhiteSpace(text, i);
						if (isSpace != lastCharWasSpace)
						{
							charIndices.Add(i);
							charTypes.Add(isSpace);
							lastCharWasSpace = isSpace;
						}
					}
				}
				else
				{
					// First eat up all leading whitespace character
					int startIndex = 0;
					
					int textLength = text.Length;
					while ( startIndex < textLength && Parser.IsWhiteSpace( text, startIndex ) )
						startIndex++;

					// Next eat up all trailing whitespace characters
					//
					int endIndex = text.Length - 1;
					while ( endIndex > startIndex && Parser.IsWhiteSpace( text, endIndex ) )
						endIndex--;

					// Non-wrapping case: "  ab  " gives words {0,2,4,6}, with the runs flagged
					// space, non-space, space.
					if ( startIndex > 0 && startIndex < text.Length )
					{
						charIndices.Add( startIndex );
						charTypes.Add( false );
					}

					if ( endIndex >= 0 && 1 + endIndex < text.Length )
					{
						charIndices.Add( 1 + endIndex );
						charTypes.Add( true );
					}
				}

				// The closing sentinel entry lets GetText, MeasureWidth and GetWordLength read
				// words[1 + endWordIndex] for the last run. Its spaces flag is never a real run.
				charIndices.Add(text.Length);
				charTypes.Add(lastCharWasSpace);

				this.words	 = charIndices.ToArray();
				this.spaces = charTypes.ToArray();
			}

			internal void SkipSpaces(ref int index)
			{
				while (index < this.words.Length && this.IsSpace(index))
					index++;
			}

			#endregion //Private Methods

			#region IDisposable implementation

			public void Dispose()
			{
			}

			#endregion //IDisposable implementation

			#region Misc methods

			internal float GetWidth(int startIndex, int endIndex)
			{
				return TextLayoutInfo.ArrSum(this.widths, startIndex, endIndex);
			}

			/// <summary>
			/// Sums arr[startIndex] through arr[endIndex], both ends included. Returns 0 when
			/// startIndex is greater than endIndex.
			/// </summary>
			internal static float ArrSum (float[] arr, int startIndex, int endIndex)
			{
				float ret = 0;

				while (startIndex <= endIndex)
					ret += arr[startIndex++];

				return ret;
			}

			/// <summary>
			/// Returns the index of the run containing the character, or -1 when the index is out
			/// of range.
			/// </summary>
			internal int GetWord (int characterIndex)
			{
				int []arrCharIndices = this.Words;

				for (int i = 1; i < arrCharIndices.Length; i++)
				{
					if (characterIndex >= arrCharIndices[i - 1] && characterIndex < arrCharIndices[i])
						return i - 1;
				}

				return -1;
			}

			internal int GetWordLength(int wordIndex)
			{
				return this.words[1 + wordIndex] - this.words[wordIndex];
			}

			#endregion //Misc methods
		}
		#endregion // TextLayoutInfo

		#region NodeTextCache

		internal class NodeTextCache
		{
			private int fontHeight;
			private int fontDescent;
			private int fontAscent;

			private Dictionary<string, SizeF> wordSizes;

			// The width of each character when printed individually. We use this to determine where line breaks should occur.
			private float[] widths;

			private int[] words;

			private bool[] spaces;

			private FontData fontData;
			private System.Nullable<TextRenderingMode> textRenderingMode;

			internal NodeTextCache(Font font, System.Nullable<TextRenderingMode> textRenderingMode, int fontHeight, int fontDescent, int fontAscent)
			{
				this.fontHeight = fontHeight;
				this.fontDescent = fontDescent;
				this.fontAscent = fontAscent;

				fontData = Infragistics.Win.FontData.FromFont(font);

				this.textRenderingMode = textRenderingMode;
			}

            internal NodeTextCache(Font font, System.Nullable<TextRenderingMode> textRenderingMode, int fontHeight, int fontDescent, int fontAscent, float[] widths, int[] words, bool[] spaces) : this(font, textRenderingMode, fontHeight, fontDescent, fontAscent)
			{
                this.widths = widths;
				this.words = words;
                this.spaces = spaces;

            }

			public int FontHeight
			{
				get { return this.fontHeight; }
				set { this.fontHeight = value; }
			}

			public int FontDescent
			{
				get { return this.fontDescent; }
				set { this.fontDescent = value; }
			}

			public int FontAscent
			{
				get { return this.fontAscent; }
				set { this.fontAscent = value; }
			}

			public float[] Widths
			{
				get { return this.widths; }
				set { this.widths = value; }
			}

			public int[] Words
			{
				get { return this.words; }
				set { this.words = value; }
			}

			public bool[] Spaces
			{
				get { return this.spaces; }
				set { this.spaces = value; }
			}

			public FontData FontData
			{
				get { return this.fontData; }
			}

			public System.Nullable<TextRenderingMode> TextRenderingMode
			{
				get { return this.textRenderingMode; }
			}

			/// <summary>
			/// Caches word sizes by word content, so repeated words are measured once for each font
			/// the cache holds.
			/// </summary>
			public SizeF GetWordSize(PositionElementsInfo info, string text, int startIndex, int length, System.Drawing.Font font)
			{
				if ( null == this.wordSizes )
					this.wordSizes = new Dictionary<string, SizeF>( );

				string word = Parser.Substring( text, startIndex, length );

				SizeF wordSize;
				bool found = this.wordSizes.TryGetValue( word, out wordSize );

				if ( ! found )
				{
					wordSize = info.Cache.MeasureText( text, startIndex, length, font );
					this.wordSizes[ word ] = wordSize;
				}

				return wordSize;
			}
			/// <summary>
			/// Drops the word-size map once it holds more than twice the given word count, which
			/// keeps it from growing without limit.
			/// </summary>
			public void VerifyWordSizes(long wordCount)
			{
				if (this.wordSizes != null)
				{
					if (this.wordSizes.Count > wordCount * 2)
					{
						this.wordSizes = null;
					}
				}
			}
        }

		#endregion // NodeTextCache
  
		#region NodeTextCacheWithSubOrSuperScript

		/// <summary>
		/// Also holds the metrics of the normal-size font. Super- and subscript offsets are
		/// computed from these rather than from the reduced font.
		/// </summary>
		internal class NodeTextCacheWithSubOrSuperScript : NodeTextCache
		{
			private int fontHeightInvariant;
			private int fontDescentInvariant;
			private int fontAscentInvariant;

			internal NodeTextCacheWithSubOrSuperScript(Font font, System.Nullable<TextRenderingMode> textRenderingMode, int fontHeight, int fontDescent, int fontAscent, int fontHeightInvariant, int fontDescentInvariant, int fontAscentInvariant)
				: base(font, textRenderingMode, fontHeight, fontDescent, fontAscent)
			{
				this.InitializeInvariantFontMetrics(fontHeightInvariant, fontDescentInvariant, fontAscentInvariant);
			}

			internal NodeTextCacheWithSubOrSuperScript(Font font, System.Nullable<TextRenderingMode> textRenderingMode, int fontHeight, int fontDescent, int fontAscent, float[] widths, int[] words, bool[] spaces, int fontHeightInvariant, int fontDescentInvariant, int fontAscentInvariant)
				: base(font, textRenderingMode, fontHeight, fontDescent, fontAscent, widths, words, spaces)
			{
				this.InitializeInvariantFontMetrics(fontHeightInvariant, fontDescentInvariant, fontAscentInvariant);
			}

			public int FontHeightInvariant
			{
				get { return this.fontHeightInvariant; }
				set { this.fontHeightInvariant = value; }
			}

			public int FontDescentInvariant
			{
				get { return this.fontDescentInvariant; }
				set { this.fontDescentInvariant = value; }
			}

			public int FontAscentInvariant
			{
				get { return this.fontAscentInvariant; }
				set { this.fontAscentInvariant = value; }
			}
			private void InitializeInvariantFontMetrics(int fontHeightInvariant, int fontDescentInvariant, int fontAscentInvariant)
			{
				this.fontHeightInvariant = fontHeightInvariant;
				this.fontDescentInvariant = fontDescentInvariant;
				this.fontAscentInvariant = fontAscentInvariant;
			}
		}

		#endregion // NodeTextCacheWithSubOrSuperScript
	}
	#endregion // NodeText
}
