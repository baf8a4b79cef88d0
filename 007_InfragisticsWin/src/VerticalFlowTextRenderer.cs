using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Windows.Forms;

namespace Infragistics.Win
{
	internal sealed class VerticalFlowTextRenderer : IDisposable
	{
        // The ellipsis character (…) is used as opposed to the three dots (...) because if the trimming is none
        // we would apply the trimming to whatever chars didn't fit in the bounds and it would look odd to have 
        // the dots in one column and then wrap to a new column.
        //
        private const char EllipsisCharacter = '\u2026';

		#region CharacterLayoutItem struct

		/// <summary>
		/// One character placed in the grid. Location is relative to the top left of the text
		/// block, and Index points into the characters array after the mnemonic '&amp;' characters
		/// have been removed.
		/// </summary>
		private struct CharacterLayoutItem
		{
			public PointF Location;
			public readonly int Index;
			public readonly bool ReplaceWithEllipsis;

			public CharacterLayoutItem(PointF location, int index, bool replaceWithEllipsis)
			{
                Location = location;
                Index = index;
                ReplaceWithEllipsis = replaceWithEllipsis;
			}
		}

		#endregion //CharacterLayoutItem struct

		#region CharacterVisibility enum

		private enum CharacterVisibility
		{
			InView,						// character is visible and next character can be layed out in the same location
			Cutoff,						// character is not visible because it is not in the layout bounds
			CutoffButIncludedInCharacterCount, // character is not visible because it is not in the layout bounds, but should still be counted against the total chars fitted 
			ReplacedWithEllipsis,		// character is replaced with an ellipsis
			WrappedToNextColumn,		// character is not visible in current column, but is visible in a different column to the side
		}

		#endregion //CharacterVisibility enum

		#region LayoutReason enum

		/// <summary>
		/// Measure and MeasureTrackCharactersFitted differ only in whether characters that are
		/// fully clipped still count toward the characters fitted when trimming is None.
		/// </summary>
		private enum LayoutReason
		{
			Draw,
			Measure,
			MeasureTrackCharactersFitted,
		}

		#endregion //LayoutReason enum

        #region Instance Variables

        private readonly float columnWidth;
		private char[] characters;
		private readonly List<CharacterLayoutItem> characterLayoutItems;
		private int charactersFittedCount;
		private int columnCount;
		private char currentCharacter;
		private int currentCharacterIndex;
		private CharacterVisibility currentCharacterVisibility;
		private bool currentColumnHasBeenAddedToOverallArea;
		private List<CharacterRange> ellipsisPathReplacements;
		private bool forceNewColumnForWrapping;
		private readonly List<int> firstLayoutItemIndicesInColumns;
        private readonly Font font;
		private readonly StringFormatFlags formatFlags;
		private readonly StringFormat formatForIndividualCharacters;
		private readonly Graphics graphics;
		private readonly SizeF layoutArea;
		private readonly LayoutReason layoutReason;
		private readonly List<int> mnemonicCharacterIndices;
		private PointF nextCharacterLocation;
		private SizeF overallSize;
		private readonly float rowHeight;
        private readonly TextFormatFlags textFormatFlags;
		private bool terminateLayout;
		private readonly StringTrimming trimming;
		private readonly bool useGDIPlus;
        private readonly bool wrappingEnabled;
        private int currentWordIndexInColumn = -1;
        private bool doesNextWordCharacterStartNewWord = true;

        #endregion // Instance Variables

        #region Constructor

        /// <summary>
        /// The whole layout runs in the constructor, so a new instance already holds its finished
        /// layout items, overall size, column count and characters fitted.
        /// </summary>
        private VerticalFlowTextRenderer(ref DrawStringParameters parameters, LayoutReason layoutReason)
		{
			this.useGDIPlus = DrawUtility.UseGDIPlusHelper(parameters.DrawStringFlags, parameters.FormatResolved);
			this.textFormatFlags = DrawUtility.TextFormatFlagsFromStringFormat(parameters.FormatResolved, parameters.DrawStringFlags);

			this.characterLayoutItems = new List<CharacterLayoutItem>();
			// Tabs are turned into spaces before any other step, so the later '\t' checks in the
			// word and character switches never see a tab from the caller's text.
			this.characters = parameters.Text.Replace('\t', ' ').ToCharArray();
			this.font = parameters.Font;
			this.graphics = parameters.Graphics;
			this.formatForIndividualCharacters = (StringFormat)parameters.FormatResolved.Clone();
			this.formatForIndividualCharacters.Alignment = StringAlignment.Center;
			this.formatForIndividualCharacters.LineAlignment = StringAlignment.Near;
            // The and-assignment keeps at most the NoFontFallback bit of the caller's flags and
            // clears every other one, such as vertical or wrapping flags, so each character is
            // measured and drawn as a single plain glyph.
            this.formatForIndividualCharacters.FormatFlags &= StringFormatFlags.NoFontFallback;
            // Each character is drawn on its own, so without this flag GDI+ would measure a lone
            // space as having no width.
            this.formatForIndividualCharacters.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

			SizeF singleCharacterSize;
			if (this.useGDIPlus)
			{
				// Every cell in the grid has the size of a "W", so all columns share one width and
				// all rows one height no matter which characters they hold.
				singleCharacterSize = graphics.MeasureString("W", font);
				if ((this.textFormatFlags & TextFormatFlags.NoPadding) == TextFormatFlags.NoPadding)
				{
					// With NoPadding set, the width comes from the character range bounds of "W"
					// rather than MeasureString, which would include the padding GDI+ adds around
					// the glyph.
					singleCharacterSize.Width = this.CalculateGDIPlusCharacterWidth('W');
				}
			}
			else
			{
				singleCharacterSize = TextRenderer.MeasureText(graphics, "W", font, Size.Empty,
					textFormatFlags & (TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.PreserveGraphicsTranslateTransform | TextFormatFlags.NoPadding));
			}

			this.columnWidth = singleCharacterSize.Width;
			this.rowHeight = singleCharacterSize.Height;
			this.firstLayoutItemIndicesInColumns = new List<int>();
			this.formatFlags = parameters.FormatResolved.FormatFlags;
			this.layoutReason = layoutReason;
			this.layoutArea = parameters.LayoutSize;
			this.mnemonicCharacterIndices = new List<int>();
			this.trimming = parameters.FormatResolved.Trimming;
            // Wrapping only makes sense when there is a height to wrap against, so a zero layout
            // height turns it off even if WordBreak is set.
            this.wrappingEnabled = this.layoutArea.Height > 0f && ((this.textFormatFlags & TextFormatFlags.WordBreak) == TextFormatFlags.WordBreak);

			// This must run before PerformLayout, because it removes the '&' characters and shifts
			// every index the layout and the mnemonic lookups later depend on.
			this.ProcessMnemonicCharacters();
			this.PerformLayout();
		}
		#endregion //Constructor

		#region Base class overrides

			#region Dispose

		void IDisposable.Dispose()
		{
			this.formatForIndividualCharacters.Dispose();
		}

			#endregion //Dispose

		#endregion //Base class overrides

		#region Properties

			#region Private Properties

		/// <summary>
		/// TextBoxControl only shows whole columns, so a column that would cross the right edge
		/// ends the layout instead of being clipped.
		/// </summary>
		private bool CanDisplayPartialColumns
		{
			get
			{
                return ((this.textFormatFlags & TextFormatFlags.TextBoxControl) != TextFormatFlags.TextBoxControl);
			}
		}

		/// <summary>
		/// The replacement ranges are built on first use and only in ellipsis path trimming, so
		/// other trimming modes never pay for scanning the text.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<CharacterRange> EllipsisPathReplacements
		{
			get
			{
				if (this.ellipsisPathReplacements == null)
					this.PopulateEllipsisPathReplacements();

				return this.ellipsisPathReplacements;
			}
		}

		private bool IsClippingEnabled
		{
			get { return (this.textFormatFlags & TextFormatFlags.NoClipping) != TextFormatFlags.NoClipping; }
		}

		private bool IsMeasuring
		{
			get
			{
				switch (this.layoutReason)
				{
					case LayoutReason.Measure:
					case LayoutReason.MeasureTrackCharactersFitted:
						return true;
					case LayoutReason.Draw:
					default:
						return false;
				}
			}
		}

		private bool ShouldCountCompletelyClippedCharacters
		{
			get
			{
				// because we differentiate between wrapping, completely cut off and completely clipped, this exception was added
                return this.trimming == StringTrimming.None &&
					this.layoutReason == LayoutReason.MeasureTrackCharactersFitted;
			}
		}

		private bool ShouldMeasureTrailingSpaces
		{
			get { return this.IsMeasuring && (this.formatFlags & StringFormatFlags.MeasureTrailingSpaces) == StringFormatFlags.MeasureTrailingSpaces; }
		}

		/// <summary>
		/// HorizontalCenter replaces any caller horizontal alignment so each glyph sits centred in
		/// its column. The Preserve flags keep the clip and translation set up in DrawString in
		/// effect.
		/// </summary>
		private TextFormatFlags TextFormatFlagsForIndividualCharacters
		{
			get
			{
				TextFormatFlags individualCharactersFlags = this.textFormatFlags;

				// keep anything indicating how to render text (graphics, dispose, etc.)
				individualCharactersFlags &= ~TextFormatFlags.Default;

				// remove any horizontal alignment
				individualCharactersFlags &= ~TextFormatFlags.Right;

				// set anything else we need
				individualCharactersFlags |=
					TextFormatFlags.HorizontalCenter |
					TextFormatFlags.NoPadding |
					TextFormatFlags.PreserveGraphicsClipping |
					TextFormatFlags.PreserveGraphicsTranslateTransform;

				return individualCharactersFlags;
			}
		}

			#endregion //Private Properties

		#endregion //Properties

		#region Methods

            #region Private Methods

        /// <summary>
        /// This places the whole text block inside the layout bounds. Alignment moves it along X
        /// and line alignment along Y. For example, width 100, text 40 and Center give X + 30.
        /// </summary>
        private static PointF AdjustTextOrigin(SizeF textSize, RectangleF layoutArea, StringAlignment alignment, StringAlignment lineAlignment)
		{
			return new PointF(VerticalFlowTextRenderer.AdjustTextOriginHelper(alignment, layoutArea.X, layoutArea.Width, textSize.Width),
				VerticalFlowTextRenderer.AdjustTextOriginHelper(lineAlignment, layoutArea.Y, layoutArea.Height, textSize.Height));
		}

		/// <summary>
		/// The result can fall before layoutOrigin when the text is larger than the span. For
		/// example, span 20, text 30 and Far give origin - 10.
		/// </summary>
		private static float AdjustTextOriginHelper(StringAlignment alignment, float layoutOrigin, float layoutSpan, float textSpan)
		{
			switch (alignment)
			{
				default:
				case StringAlignment.Near:
					return layoutOrigin;
				case StringAlignment.Center:
					return layoutOrigin + (layoutSpan - textSpan) / 2;
				case StringAlignment.Far:
					return layoutOrigin + (layoutSpan - textSpan);
			}
		}

		public static void DrawString(ref DrawStringParameters parameters)
		{
			if (string.IsNullOrEmpty(parameters.Text))
				return;

			using (VerticalFlowTextRenderer renderer = new VerticalFlowTextRenderer(ref parameters, LayoutReason.Draw))
			{
				Region originalClip = null;

				try
				{
					PointF adjustedLayoutOrigin = VerticalFlowTextRenderer.AdjustTextOrigin(
						renderer.overallSize,
						parameters.LayoutBounds,
						parameters.FormatResolved.Alignment,
						parameters.FormatResolved.LineAlignment);

					// An empty layout size means no bounds, so nothing is clipped. The original
					// clip is saved here so the finally block can restore and dispose it even if
					// drawing throws.
					if (!parameters.LayoutSize.IsEmpty && renderer.IsClippingEnabled)
					{
						originalClip = parameters.Graphics.Clip;
						parameters.Graphics.SetClip(new RectangleF(adjustedLayoutOrigin, renderer.overallSize), CombineMode.Intersect);
					}

					foreach (CharacterLayoutItem characterLayoutItem in renderer.characterLayoutItems)
					{
						RectangleF characterBounds = new RectangleF(
							adjustedLayoutOrigin.X + characterLayoutItem.Location.X,
							adjustedLayoutOrigin.Y + characterLayoutItem.Location.Y,
							renderer.columnWidth,
							renderer.rowHeight);

                        string character;
						// The ellipsis character is drawn in the cell of the character it
						// replaces, so one glyph stands for all the text that was cut.
						if (characterLayoutItem.ReplaceWithEllipsis)
							character = EllipsisCharacter.ToString();
						else
						{
                            character = renderer.characters[characterLayoutItem.Index].ToString();
							if (renderer.mnemonicCharacterIndices.Contains(characterLayoutItem.Index))
								character = "&" + character;
                        }

						if (renderer.useGDIPlus)
					parameters.Graphics.DrawString(character, parameters.Font, parameters.Brush, characterBounds, renderer.formatForIndividualCharacters);
						else
                            TextRenderer.DrawText(parameters.Graphics, character, parameters.Font, Rectangle.Round(characterBounds), parameters.Brush.Color, renderer.TextFormatFlagsForIndividualCharacters);
				}
				}
				finally
				{
					if (originalClip != null)
					{
						parameters.Graphics.Clip = originalClip;
						originalClip.Dispose();
					}
				}
			}
		}

		public static SizeF MeasureString(ref DrawStringParameters parameters, bool trackCharactersFitted, out int charactersFitted, out int linesFilled)
		{
			charactersFitted = 0;
			linesFilled = 0;

			if (string.IsNullOrEmpty(parameters.Text))
				return SizeF.Empty;

            LayoutReason layoutReason = trackCharactersFitted ? LayoutReason.MeasureTrackCharactersFitted : LayoutReason.Measure;
			using (VerticalFlowTextRenderer renderer = new VerticalFlowTextRenderer(ref parameters, layoutReason))
			{
				if (trackCharactersFitted)
				{
					charactersFitted = renderer.charactersFittedCount;
					// Each column is one "line" from the caller's point of view, so linesFilled
					// reports the number of columns that actually received a character or a
					// newline.
					linesFilled = renderer.columnCount;
				}

				return renderer.overallSize;
			}
		}

		/// <summary>
		/// Characters fitted is always counted. Only characters that are not
		/// CutoffButIncludedInCharacterCount get a layout item and add to the overall size.
		/// </summary>
		private void AddCurrentCharacterToLayout()
		{
            bool replacingWithEllipsis = this.currentCharacterVisibility == CharacterVisibility.ReplacedWithEllipsis;

            // When replacing with an ellipsis, any spaces up to the next non-space character
            // are skipped and counted against the characters fitted.
            //
            if (replacingWithEllipsis)
            {
                // The loop starts at the current index, so a non-space character that is replaced
                // still counts zero here, while a run of spaces counts each space.
                for (int i = this.currentCharacterIndex; i < this.characters.Length; i++)
                {
                    char next = this.characters[i];

                    if (next != ' ')
                        break;

                    this.charactersFittedCount++;
                }
            }
            else
            {
                this.charactersFittedCount++;

                if (this.mnemonicCharacterIndices.Contains(this.currentCharacterIndex))
                    this.charactersFittedCount++;
            }

			if (this.currentCharacterVisibility == CharacterVisibility.CutoffButIncludedInCharacterCount)
				return;

			this.VerifyCurrentColumnIsIncludedInLayout();

			this.characterLayoutItems.Add(new CharacterLayoutItem(this.nextCharacterLocation, this.currentCharacterIndex, replacingWithEllipsis));

			this.overallSize.Height = Math.Max(this.overallSize.Height, this.nextCharacterLocation.Y + this.rowHeight);
		}

		/// <summary>
		/// Columns are first laid out from the top. This then shifts each shorter column down by
		/// the gap to the tallest one. For example, overall height 100, column 60 and Center give
		/// +20.
		/// </summary>
		private void AdjustColumnAlignments()
		{
			StringAlignment lineAlignment = StringAlignment.Near;

			if ((this.textFormatFlags & TextFormatFlags.VerticalCenter) == TextFormatFlags.VerticalCenter)
				lineAlignment = StringAlignment.Center;
			else if ((this.textFormatFlags & TextFormatFlags.Bottom) == TextFormatFlags.Bottom)
				lineAlignment = StringAlignment.Far;

            if (lineAlignment == StringAlignment.Near)
				return;

            for (int i = 0; i < this.firstLayoutItemIndicesInColumns.Count; i++)
            {
                int firstCharacterIndexInColumn = this.firstLayoutItemIndicesInColumns[i];
                int lastCharacterIndexInColumn = this.IndexOfLastLayoutItemInColumn(i);
                int characterCountInColumn = lastCharacterIndexInColumn - firstCharacterIndexInColumn + 1;

                // A column that got only a newline has no items. Its first index then equals the
                // next column's first, so the count works out to 0.
                if (characterCountInColumn == 0)
                    continue;

				float columnHeight = this.rowHeight * characterCountInColumn;

                float originAdjustment;
				if (lineAlignment == StringAlignment.Center)
                    originAdjustment = (this.overallSize.Height - columnHeight) / 2.0f;
				else if (lineAlignment == StringAlignment.Far)
                    originAdjustment = this.overallSize.Height - columnHeight;
				else
					continue;

				// The check is <= 0 because with clipping the overall height may have been cut to
				// the layout height, and the tallest column must never move up.
				if (originAdjustment <= 0)
					continue;

                for (int characterIndex = firstCharacterIndexInColumn; characterIndex <= lastCharacterIndexInColumn; characterIndex++)
                {
					CharacterLayoutItem characterLayoutItem = this.characterLayoutItems[characterIndex];
                    characterLayoutItem.Location = new PointF(characterLayoutItem.Location.X, characterLayoutItem.Location.Y + originAdjustment);
					this.characterLayoutItems[characterIndex] = characterLayoutItem;
                }
            }
        }

		/// <summary>
		/// The ref arguments only change by their own copies. The caller gets back the index of the
		/// last character of the word and the bottom edge that word would reach.
		/// </summary>
		private void AdvanceToEndOfWord(ref int characterIndex, ref float characterBottom)
		{
			// once we draw the current line we don't want to wrap within a word but rather wrap to the next line
            if (VerticalFlowTextRenderer.DoesCharacterEndCurrentWord(this.characters[characterIndex]))
				return;

			characterIndex++;

			// otherwise we need to advance to the next character which should not be in the same word as this one
			while (characterIndex < this.characters.Length)
			{
				char next = this.characters[characterIndex];

				// blank space and the start of a new word each indicate that the current word has ended
				if (VerticalFlowTextRenderer.DoesCharacterEndPreviousWord(next))
				{
					// The index is stepped back so it rests on the last character inside the word,
					// not on the delimiter that follows it.
					characterIndex--;
					return;
				}

				// only increment the character location if we passed a visible chacacter
                if (VerticalFlowTextRenderer.IsDisplayCharacter(next))
				{
					characterBottom += rowHeight;

					// a word character which also ends the current word delimits two words so we don't
					// need to continue checking subsequent characters
                    if (VerticalFlowTextRenderer.DoesCharacterEndCurrentWord(next))
						return;
				}

				characterIndex++;
			}

			// the word that was being drawn was the last one in the text so set the character index
			// to the last character so the outer loop can terminate
			characterIndex = this.characters.Length - 1;
		}

		/// <summary>
		/// The result is -1 when a newline or the end of the text comes before the next word
		/// character. The bottom edge then includes every display character passed on the way.
		/// </summary>
		private void AdvanceToNextWordCharacterInColumn(ref int characterIndex, ref float characterBottom)
		{
			characterIndex++;

			while (characterIndex < this.characters.Length)
			{
				char next = this.characters[characterIndex];

				// new lines indicate that the layout should stop for this particular column
				if (next == '\n')
					break;

                if (VerticalFlowTextRenderer.IsDisplayCharacter(next))
				{
					characterBottom += rowHeight;

					// delimiters like parenthesis indicate a new word so they begin the next
					// word but are not included in it themselves
                    if (VerticalFlowTextRenderer.IsWordCharacter(next))
						return;
				}

				characterIndex++;
			}

			// signal that there is no more word characters in the column
			characterIndex = -1;
		}

		/// <summary>
		/// nextCharacterLocation.X starts one column to the left, so the first call places column 0
		/// at X = 0. Each later call moves right by one column width.
		/// </summary>
		private bool BeginNextColumn()
		{
            // update the x position and move back to the top of the column
            this.nextCharacterLocation.X += this.columnWidth;
			this.nextCharacterLocation.Y = 0;

			// if we shouldn't display a partial column and the next column would violate the bounds, stop
			if (!this.CanDisplayPartialColumns && DrawUtility.DoesViolateLayoutWidth(this.layoutArea, this.nextCharacterLocation.X + this.columnWidth))
			{
				this.terminateLayout = true;
				return false;
			}

            bool checkWithinLayoutWidth = true;

            // Trimming, or clipping without counting clipped characters, ends the layout once a
            // column would start past the right edge. When clipped characters are counted, layout
            // goes on so their count stays right.
            if (this.trimming != StringTrimming.None)
                checkWithinLayoutWidth = false;
            else if (this.IsClippingEnabled && !this.ShouldCountCompletelyClippedCharacters)
                checkWithinLayoutWidth = false;

            if (!checkWithinLayoutWidth && DrawUtility.DoesViolateLayoutWidth(this.layoutArea, this.nextCharacterLocation.X))
            {
				this.terminateLayout = true;
				return false;
			}

			this.currentColumnHasBeenAddedToOverallArea = false;
			this.forceNewColumnForWrapping = false;
			// The first layout item index of each column is recorded here, which
			// AdjustColumnAlignments and IndexOfLastLayoutItemInColumn rely on.
			this.firstLayoutItemIndicesInColumns.Add(this.characterLayoutItems.Count);

			this.doesNextWordCharacterStartNewWord = true;
			this.currentWordIndexInColumn = -1;

			// Word tracking restarts for the column, and the character that wrapped is checked
			// again at the top, so it normally becomes InView there.
			if (this.currentCharacterIndex < this.characters.Length)
			{
				VerticalFlowTextRenderer.UpdateWordStatus(this.currentCharacter, ref this.currentWordIndexInColumn, ref this.doesNextWordCharacterStartNewWord);
				this.currentCharacterVisibility = this.GetCharacterVisibility(this.currentCharacterIndex, this.currentWordIndexInColumn, this.nextCharacterLocation.Y);
			}

			return true;
		}

		private float CalculateGDIPlusCharacterWidth(char character)
		{
			string characterString = character.ToString();

			// This overwrites any measurable ranges on the shared per-character format. It is only
			// called from the constructor, before any drawing uses that format.
			this.formatForIndividualCharacters.SetMeasurableCharacterRanges(new CharacterRange[] { new CharacterRange(0, 1) });

			System.Drawing.Region[] regions = this.graphics.MeasureCharacterRanges(characterString, this.font, new RectangleF(0, 0, float.MaxValue, float.MaxValue), this.formatForIndividualCharacters);
			try
			{
				RectangleF bounds = regions[0].GetBounds(this.graphics);
				return bounds.Width;
			}
			finally
			{
				for (int i = 0; i < regions.Length; i++)
					regions[i].Dispose();
			}
		}

		private static bool DoesCharacterEndCurrentWord(char character)
		{
			// exclamation point, percent, close paren, minus, question mark, close bracket
			switch (character)
			{
				case '!':
				case '%':
				case ')':
				case '-':
				case '?':
				case ']':
					break;
				default:
					return false;
			}

			return true;
		}

		private static bool DoesCharacterEndPreviousWord(char character)
		{
            return VerticalFlowTextRenderer.IsNonWordCharacter(character) ||
                VerticalFlowTextRenderer.DoesCharacterForceNewWord(character);
		}

		private static bool DoesCharacterForceNewWord(char character)
		{
			// hyphen, open left bracket, open left paren
			switch (character)
			{
				case '-':
				case '[':
				case '(':
					break;
				default:
					return false;
			}

			return true;
		}

		private static bool DoesNextWordCharacterStartNewWord(char character)
		{
			// a non work character or one that ends the current word indicates that the next character is going to be
			// a start of a new word
            return VerticalFlowTextRenderer.IsNonWordCharacter(character) || DoesCharacterEndCurrentWord(character);
		}

		/// <summary>
		/// This takes the index, word index and top as arguments, so it can also look ahead at
		/// characters other than the current one, as PreProcessSpaceCharacter does.
		/// </summary>
		private CharacterVisibility GetCharacterVisibility(int characterIndex, int wordIndexInColumn, float characterTop)
		{
			if (this.forceNewColumnForWrapping)
				return CharacterVisibility.WrappedToNextColumn;

            // ignore newline characters
			char character = this.characters[characterIndex];
			if (!VerticalFlowTextRenderer.IsDisplayCharacter(character))
				return CharacterVisibility.InView;

            // the options to hide characters is based upon the layout area - which always has contraints for width and
            // an optional constraint for height
            if (this.layoutArea.Height == 0)
				return CharacterVisibility.InView;

			// in some cases if the first character visible in a column wasn't a word character simply rendering that single character 
			// would meet the layout criteria. this is not in sync with GDI+ so do not render the character yet - opposite is true for 
			// wrapping where we want to signal the outer layout logic that we want to begin a new column
            if (characterTop == 0 && this.trimming != StringTrimming.EllipsisPath)
			{
				if (VerticalFlowTextRenderer.IsWordCharacter(character))
					return CharacterVisibility.InView;

                if (this.wrappingEnabled)
                    return CharacterVisibility.InView;

				switch (this.trimming)
				{
					case StringTrimming.None:
					case StringTrimming.Character:
					case StringTrimming.Word:
						return CharacterVisibility.InView;
				}
			}

            if (DrawUtility.DoesViolateLayoutHeight(this.layoutArea, characterTop))
			{
                if (this.wrappingEnabled)
					return CharacterVisibility.WrappedToNextColumn;

				// if we cannot show the character at all then hide it but continue to count it in the charactersfitted (if we are tracking it)
                if (this.IsClippingEnabled || this.trimming != StringTrimming.None)
				{
                    if (this.ShouldCountCompletelyClippedCharacters)
						return CharacterVisibility.CutoffButIncludedInCharacterCount;

					return CharacterVisibility.Cutoff;
				}
				else
					return CharacterVisibility.InView;
			}

			// unless we there is a max height we don't need to check further
            if (!this.wrappingEnabled && this.trimming == StringTrimming.None)
				return CharacterVisibility.InView;

            float characterBottom = characterTop + this.rowHeight;
            if (DrawUtility.DoesViolateLayoutHeight(this.layoutArea, characterBottom) &&
				this.trimming != StringTrimming.EllipsisPath)
			{
                if (this.wrappingEnabled)
					return CharacterVisibility.WrappedToNextColumn;

				// if it doesn't fully fit then it needs to be clipped
				return CharacterVisibility.Cutoff;
			}

            if (this.wrappingEnabled)
            {
                // Only a second or later word is pushed whole into the next column. The first word
                // in a column must break, or it would never be placed.
                if (wordIndexInColumn > 0 && !VerticalFlowTextRenderer.IsNonWordCharacter(character))
                {
					this.AdvanceToEndOfWord(ref characterIndex, ref characterBottom);

					if (DrawUtility.DoesViolateLayoutHeight(this.layoutArea, characterBottom))
						return CharacterVisibility.WrappedToNextColumn;
                }
            }
            else if (this.trimming == StringTrimming.EllipsisPath)
            {
                return this.GetCharacterVisibilityEllipsisPath(characterIndex);
            }
            else
            {
                bool measureWholeWord = this.trimming == StringTrimming.Word ||
                    this.trimming == StringTrimming.EllipsisWord;

                bool showEllipsis =
                    this.trimming == StringTrimming.EllipsisCharacter ||
                    this.trimming == StringTrimming.EllipsisWord;

				if (VerticalFlowTextRenderer.IsNonWordCharacter(character))
                {
                    if (!showEllipsis)
                        return CharacterVisibility.InView;

					// if there are no subsequent words in the current column its possible we
                    // can still fit this character so return visible
                    this.AdvanceToNextWordCharacterInColumn(ref characterIndex, ref characterBottom);
                    if (characterIndex == -1)
						return CharacterVisibility.InView;

					// if we need to truncate the last character in a column it is replaced with ellipsis
                    if (DrawUtility.DoesViolateLayoutHeight(this.layoutArea, characterBottom))
                        return CharacterVisibility.ReplacedWithEllipsis;

					// the current character is a non word one and a new word will be required
                    wordIndexInColumn++;
                }

                // non word characters accrete to the current word
                if (wordIndexInColumn != 0)
				{
                    if (measureWholeWord)
                    {
						this.AdvanceToEndOfWord(ref characterIndex, ref characterBottom);

                        // there isn't enough room left on the current line
                        if (DrawUtility.DoesViolateLayoutHeight(this.layoutArea, characterBottom))
                        {
                            if (!showEllipsis)
								return CharacterVisibility.Cutoff;

							// if we need to truncate the last character in a column it is replaced with ellipsis
							return CharacterVisibility.ReplacedWithEllipsis;
                        }
                    }
				}

				if (!showEllipsis)
					return CharacterVisibility.InView;

				// exit now if there is room for one more line
				if (!DrawUtility.DoesViolateLayoutHeight(this.layoutArea, characterBottom + this.rowHeight))
					return CharacterVisibility.InView;

				// now we want to return to the start of the next word in the current column
				this.AdvanceToNextWordCharacterInColumn(ref characterIndex, ref characterBottom);

				// there is no next word in the current column so return visible
				if (characterIndex == -1)
					return CharacterVisibility.InView;

				// otherwise the first character will be replaced with ellipsis
				return CharacterVisibility.ReplacedWithEllipsis;
			}

            return CharacterVisibility.InView;
		}

		private CharacterVisibility GetCharacterVisibilityEllipsisPath(int characterIndex)
		{
			foreach (CharacterRange ellipsisPathReplacement in this.EllipsisPathReplacements)
			{
				if (characterIndex < ellipsisPathReplacement.First)
					break;
				if (characterIndex < ellipsisPathReplacement.First + ellipsisPathReplacement.Length)
					return CharacterVisibility.ReplacedWithEllipsis;
			}

			return CharacterVisibility.InView;
		}

		/// <summary>
		/// Working upward from the last character, this finds the separator where the kept tail of
		/// the path starts, then which leading characters still fit. It returns (first, length) of
		/// the characters to replace, or (-1, -1) when no path can be cut.
		/// </summary>
		private CharacterRange GetEllipsisPathReplacementForColumn(int firstCharacterIndexInColumn, int lastCharacterIndexInColumn)
		{
			float remainingHeight = this.layoutArea.Height;
			for (int i = lastCharacterIndexInColumn; i >= firstCharacterIndexInColumn; i--)
			{
				char character = this.characters[i];

				// only visible characters reduce the height
				if (VerticalFlowTextRenderer.IsDisplayCharacter(character))
				{
					remainingHeight -= this.rowHeight;

					if (remainingHeight - this.rowHeight < 0)
					{
						// the last character in the column itself can end the path so account for that
						for (; i >= firstCharacterIndexInColumn + 2; i--)
						{
							character = this.characters[i];
							if (VerticalFlowTextRenderer.IsEllipsisPathSeparator(character))
								return new CharacterRange(firstCharacterIndexInColumn, i - firstCharacterIndexInColumn);
						}

						break;
					}
					else if (VerticalFlowTextRenderer.IsEllipsisPathSeparator(character))
					{
                        int lastCharacterOfEllipsisPath = i;

                        for (int j = firstCharacterIndexInColumn; j < lastCharacterOfEllipsisPath - 1; j++)
                        {
                            character = this.characters[j];
                            if (VerticalFlowTextRenderer.IsDisplayCharacter(character))
                            {
                                remainingHeight -= this.rowHeight;

                                if (remainingHeight - this.rowHeight < 0)
                                    return new CharacterRange(j, lastCharacterOfEllipsisPath - j);
                            }
                        }

						break;
					}
				}
			}

			// we could not apply the path so return an empty character range
			return new CharacterRange(-1, -1);
		}

		/// <summary>
		/// These are the starting indices of the lines split by '\n', not of the columns made by
		/// wrapping. Ellipsis path trimming works per line.
		/// </summary>
		private List<int> GetFirstCharactersInColumns()
		{
			List<int> columnCharacterIndices = new List<int>();
			columnCharacterIndices.Add(0);

			for (int i = 0; i < this.characters.Length; i++)
			{
				if (this.characters[i] == '\n')
					columnCharacterIndices.Add(i + 1);
			}

			return columnCharacterIndices;
		}

		private int IndexOfLastLayoutItemInColumn(int columnIndex)
		{
			if (columnIndex == this.firstLayoutItemIndicesInColumns.Count - 1)
				return this.characterLayoutItems.Count - 1;
			else
				return this.firstLayoutItemIndicesInColumns[columnIndex + 1] - 1;
		}

		private static bool IsDisplayCharacter(char character)
		{
			if (character == '\r' || character == '\n')
				return false;

			return true;
		}

		private static bool IsEllipsisPathSeparator(char character)
		{
			return character == ':' || character == '\\';
		}

		private static bool IsNonWordCharacter(char character)
		{
            return !VerticalFlowTextRenderer.IsWordCharacter(character);
		}

		private static bool IsWordCharacter(char character)
		{
			// some special characters are not considered word characters
			if (character == '\t' || character == '\n' || character == ' ')
				return false;

			return true;
		}

		private void LayoutCurrentCharacter()
		{
			if (!VerticalFlowTextRenderer.IsDisplayCharacter(this.currentCharacter))
				return;

			if (this.currentCharacterVisibility == CharacterVisibility.WrappedToNextColumn)
			{
				if (!this.BeginNextColumn())
					return;
			}

            // when we advance to the next character we want to move to the next character
            // even if we are cutting off the current character
			try
			{
				if (this.currentCharacterVisibility == CharacterVisibility.Cutoff)
					return;

				this.AddCurrentCharacterToLayout();
			}
			finally
			{
                // increment the y
				this.nextCharacterLocation.Y += this.rowHeight;
				}
			}

		private void PerformLayout()
		{
            // initialize the character location to the upper left
            this.nextCharacterLocation = new PointF(0 - this.columnWidth, 0);
            if (!this.BeginNextColumn())
                return;

            this.currentCharacterIndex = 0;

            while (!this.terminateLayout && this.currentCharacterIndex < this.characters.Length)
            {
                this.currentCharacter = this.characters[this.currentCharacterIndex];
                this.ProcessCurrentCharacter();
                this.PostProcessCurrentCharacter();

                this.currentCharacterIndex++;
            }

            if (IsClippingEnabled)
            {
				if (this.layoutArea.Height > 0)
					this.overallSize.Height = Math.Min(this.overallSize.Height, this.layoutArea.Height);

				if (this.layoutArea.Width > 0)
					this.overallSize.Width = Math.Min(this.overallSize.Width, this.layoutArea.Width);
            }


			this.AdjustColumnAlignments();
        }

        private void PopulateEllipsisPathReplacements()
        {
			this.ellipsisPathReplacements = new List<CharacterRange>();

			if (this.layoutArea.Height == 0)
				return;

			List<int> firstCharactersInColumns = this.GetFirstCharactersInColumns();

			for (int i = 0; i < firstCharactersInColumns.Count; i++)
			{
				int firstCharacterIndexInColumn = firstCharactersInColumns[i];
				// Minus 2 skips the '\n' and the character before it, which this treats as the
				// '\r' of a "\r\n" pair.
				int lastCharacterIndexInColumn = i == firstCharactersInColumns.Count - 1 ? this.characters.Length - 1 : firstCharactersInColumns[i + 1] - 2;

				CharacterRange removalRange = this.GetEllipsisPathReplacementForColumn(firstCharacterIndexInColumn, lastCharacterIndexInColumn);

				if (removalRange.First != -1)
					this.ellipsisPathReplacements.Add(removalRange);
			}
		}

		private void PostProcessCurrentCharacter()
        {
            switch (this.currentCharacterVisibility)
            {
                default:
                    break;
                case CharacterVisibility.Cutoff:
                    this.ProcessNextNewLine();
                    break;
                case CharacterVisibility.ReplacedWithEllipsis:
					if (this.trimming == StringTrimming.EllipsisPath)
					{
						// In the ellipsis path case, the behavior we need is different. We should evaluate ahead
						// to see if there are more than one character in a column that has ellipsis path trimming.
						// In those cases we don't want to go to the next new line but rather continue evaluating since the 
						// original ellipsis path may have started above the current column.
						while (this.currentCharacterIndex < this.characters.Length)
						{
                            CharacterVisibility potentialVisibility = this.GetCharacterVisibilityEllipsisPath(this.currentCharacterIndex + 1);

							if (potentialVisibility != CharacterVisibility.ReplacedWithEllipsis)
								break;

							this.currentCharacterIndex++;
						}
					}
					else
						this.ProcessNextNewLine();
                    break;
                case CharacterVisibility.InView:
                    // the next word may not fit on the current line so preemptively wrap it
                    if (!this.wrappingEnabled)
                        break;

					// The +1 checks whether any part of the next row would cross the bottom. If
					// so, a new column is started now instead of leaving the next character to
					// find out.
					if (!DrawUtility.DoesViolateLayoutHeight(this.layoutArea, this.nextCharacterLocation.Y + 1))
                        break;

                    this.BeginNextColumn();
                    break;
                case CharacterVisibility.CutoffButIncludedInCharacterCount:
                    // do not add it to the results but process it so we can get the right character fitted
                    break;
            }
        }

        /// <summary>
        /// Each time a case changes the visibility, the finally block runs this again with the new
        /// value. The loop ends because the settled states, CutoffButIncludedInCharacterCount and
        /// ReplacedWithEllipsis, change nothing.
        /// </summary>
        private void PreProcessSpaceCharacter()
        {
            CharacterVisibility previousVisibility = this.currentCharacterVisibility;

            try
            {
                switch (this.currentCharacterVisibility)
                {
                    default:
                        break;
                    case CharacterVisibility.Cutoff:
                        this.currentCharacterVisibility = CharacterVisibility.CutoffButIncludedInCharacterCount;
                        break;
                    case CharacterVisibility.WrappedToNextColumn:
                        // The space is not shown, but the next character is forced into a new
                        // column, so a wrapped column never starts with that space.
                        this.forceNewColumnForWrapping = true;
                        this.currentCharacterVisibility = CharacterVisibility.CutoffButIncludedInCharacterCount;
                        break;
                    case CharacterVisibility.CutoffButIncludedInCharacterCount:
                    case CharacterVisibility.ReplacedWithEllipsis:
                        break;
                    case CharacterVisibility.InView:
                        // if the current column does not end in a space then hide the current one but include it in the charactersfitted (if we are tracking it)
                        if (this.ShouldMeasureTrailingSpaces)
                            break;

                        // a space at the start of a column is left as is
                        if (this.nextCharacterLocation.Y == 0)
                            break;

                        // we need to find the next word character in the column
						int tempCharacterIndex = this.currentCharacterIndex;
						float tempCharacterBottom = this.nextCharacterLocation.Y + this.rowHeight;
						this.AdvanceToNextWordCharacterInColumn(ref tempCharacterIndex, ref tempCharacterBottom);

						if (tempCharacterIndex == -1)
						{
							this.currentCharacterVisibility = CharacterVisibility.CutoffButIncludedInCharacterCount;
							break;
						}

						// The word after the space is judged as the next word in the column. If it
						// will wrap or be cut, the space takes the same visibility and does not
						// hang at the bottom of the column.
						CharacterVisibility nextWordVisibility = this.GetCharacterVisibility(tempCharacterIndex, this.currentWordIndexInColumn + 1, tempCharacterBottom - this.rowHeight);

						// if the next word is visible the space stays visible as well
						if (nextWordVisibility == CharacterVisibility.InView)
							break;

						// otherwise we need to hide it
						this.currentCharacterVisibility = nextWordVisibility;
                        break;
                }
            }
            finally
            {
                // let the outer loop consider the current character again in cases where we want to hide the space but not 
                // the next column
                if (this.currentCharacterVisibility != previousVisibility)
                    this.PreProcessSpaceCharacter();
            }
        }

        private void ProcessCurrentCharacter()
        {
            VerticalFlowTextRenderer.UpdateWordStatus(this.currentCharacter, ref this.currentWordIndexInColumn, ref this.doesNextWordCharacterStartNewWord);
            this.currentCharacterVisibility = this.GetCharacterVisibility(this.currentCharacterIndex, this.currentWordIndexInColumn, this.nextCharacterLocation.Y);

            switch (this.currentCharacter)
            {
                default:
                    if (currentCharacter == ' ')
                        this.PreProcessSpaceCharacter();

                    break;
                case '\n':
                    this.ProcessNewLineCharacter(true);
                    return;
                case '\r':
                    // '\r' takes no cell but still counts as a character fitted, so the count
                    // lines up with the caller's string for "\r\n" text.
                    this.charactersFittedCount++;
                    return;
                case '\v': // vertical tab - same as VT
                case '\f': // form feed - same as FF
                    break;
                case '\t':
                    return;
            }

            this.LayoutCurrentCharacter();
        }

		private void ProcessMnemonicCharacters()
		{
			if ((this.textFormatFlags & TextFormatFlags.NoPrefix) == TextFormatFlags.NoPrefix)
				return;

            // Every '&' is removed and its index is recorded in the new, shorter sequence. For
            // example, "a&&b" removes both and records 1 and 1, so the doubled '&' is not kept as
            // a literal.
            List<char> charactersWithoutMnemonicCharacters = new List<char>(this.characters);
			for (int i = 0; i < charactersWithoutMnemonicCharacters.Count; i++)
            {
				if (charactersWithoutMnemonicCharacters[i] == '&')
                {
					charactersWithoutMnemonicCharacters.RemoveAt(i);
					this.mnemonicCharacterIndices.Add(i);

					// we need to cancel out the i++ in the for loop
					i--;
                }
            }

            // character count didnt change - there were no mnemonic characters to remove
			if (charactersWithoutMnemonicCharacters.Count == this.characters.Length)
                return;

			this.characters = charactersWithoutMnemonicCharacters.ToArray();
        }

		private void ProcessNewLineCharacter(bool includeNewLineInCharacterCount)
		{
			this.VerifyCurrentColumnIsIncludedInLayout();

			if (includeNewLineInCharacterCount)
				this.charactersFittedCount++;

			if (!this.BeginNextColumn())
				this.terminateLayout = true;
		}

		// finds the next new line in the array in order to know the next place to check validility of
		private void ProcessNextNewLine()
		{
			// This starts at the current character and skips to the next '\n', so the rest of a
			// cut-off or ellipsised line is neither placed nor counted.
			while (this.currentCharacterIndex < this.characters.Length)
			{
				if (this.characters[this.currentCharacterIndex] == '\n')
				{
					this.ProcessNewLineCharacter(false);
					break;
				}

				this.currentCharacterIndex++;
			}
		}

		/// <summary>
		/// The word index goes up at the first word character after a delimiter, and always at '-',
		/// '[' or '('. For example, "ab(cd" gives index 1 for "ab" and 2 from "(" on.
		/// </summary>
		private static void UpdateWordStatus(char character, ref int wordIndexInColumn, ref bool doesNextWordCharacterStartNewWord)
		{
            if ((doesNextWordCharacterStartNewWord && VerticalFlowTextRenderer.IsWordCharacter(character)) ||
                VerticalFlowTextRenderer.DoesCharacterForceNewWord(character))
            {
                wordIndexInColumn++;
            }

            doesNextWordCharacterStartNewWord = VerticalFlowTextRenderer.DoesNextWordCharacterStartNewWord(character);
        }

        /// <summary>
        /// A column adds its width only once, when its first item or newline arrives, so a column
        /// that is started but left empty adds nothing to the width or the column count.
        /// </summary>
        private void VerifyCurrentColumnIsIncludedInLayout()
        {
			if (this.currentColumnHasBeenAddedToOverallArea)
				return;

            this.currentColumnHasBeenAddedToOverallArea = true;
			this.columnCount++;
			this.overallSize.Width += this.columnWidth;
			this.overallSize.Height = Math.Max(this.rowHeight, this.overallSize.Height);
				}


            #endregion //Private Methods

		#endregion //Methods
	}
}
