using System;
using System.Text;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Represents a section which can be used to indicate fraction part of a number in a mask.
	/// </summary>
	public sealed class FractionPartContinuous : FractionPart
	{
		/// <summary>
		/// Fraction section whose digits enter at the right and shift left as typed, overflowing
		/// into the preceding number section.
		/// </summary>
		internal FractionPartContinuous(int digits) 
			: base(digits)
			{ }

		/// <summary>
		/// FractionPartContinuous represents Fraction part and allows continuous editing.
		/// Fraction digits shift from left to right.
		/// </summary>
		internal override bool ContinuousEditing { get { return true; } }

		internal override bool CanInsertCharAt(int pos, char c) 
		{
			if(pos < 0 || pos > DisplayChars.Count)
				return false;
			// A position equal to the count means appending, so the last display char decides
			// whether the character is accepted.
			DisplayCharBase displayChar = this.SafeDisplayCharAt(pos) ?? this.LastDisplayChar;
			if (!displayChar.MatchChar(c))
				return false; // invalid char
			NumberSection numberSection = this.NumberSection;
			// When every digit here and in the number section is filled, the leftmost fraction
			// digit has nowhere to go, so insertion is refused.
			if(this.IsInputFull() && numberSection != null &&
				!numberSection.CanInsertCharAt(numberSection.LastDisplayChar.Index, this.FirstDisplayChar.Char))
				return false;
				
			return true;
		}  

		internal override bool InsertCharAt(int pos, char c) 
		{
			if (c == '\0')
				return false;
			NumberSection numberSection = this.NumberSection;
			if(this.CanInsertCharAt(pos, c))
			{
				 // The leftmost digit must move into the number section before the shift
				 // overwrites it; if that move fails, nothing changes.
				 char firstChar = this.FirstDisplayChar.Char;
				if(pos == DisplayChars.Count)
					pos--;
				// Insert  popping characters to the left  
				if(DisplayCharBase.IsCharEmpty(firstChar) ||
					(numberSection != null && numberSection.InsertCharAt(numberSection.LastDisplayChar.Index, firstChar)))
				{
					// Each digit from index 1 to pos moves one place left, for example inserting
					// '5' at pos 2 over "123" gives "235".
					for(int i=1; i<=pos; i++)
						DisplayChars[i-1].Char = DisplayChars[i].Char;

					DisplayChars[pos].Char = c;
					return true;
				}
			}
			return false; // invalid char
		}

		internal override bool DeleteCharsAndShift(int pos, int count) 
		{
			// Stops at the first failed delete, so characters removed before that failure stay
			// removed.
			for(int i=0; i<count; i++)
				if(!this.DeleteCharHelper(pos))
					return false;

			return true;
		}

		// Delete Character helper method. 
		// Delete character and shift pop-character from left section into current section
		private bool DeleteCharHelper(int pos) 
		{
			int count = this.DisplayChars.Count;
			if(pos < 0 || pos >= count)
				return false;//pos out

			NumberSection numberSection = this.NumberSection;

			//shift right
			for(int i = pos; i > 0; i--)
				this.DisplayChars[i].Char = this.DisplayChars[i-1].Char;
			DisplayCharBase point = (numberSection != null) ? numberSection.LastDisplayChar : null;
			char pop = (point != null) ? point.Char : '\0';
			// The last digit of the number section comes back into the first fraction digit only
			// if it fits there and could be removed from that section; otherwise the slot is left
			// empty.
			if(pop != '\0')
			{
				// pop char from left section
				if(!this.DisplayChars[0].MatchChar(pop) ||
					!numberSection.DeleteCharAndShift(point.Index))
						pop = '\0';
			}
			this.DisplayChars[0].Char = pop;

			return true;
		}

		internal override string GetText(MaskMode maskMode)
		{
			DisplayCharsCollection displayChars		= DisplayChars;
			int					count				= displayChars.Count;
			StringBuilder		builder				= new StringBuilder(count);
			for(int i=0; i<count; i++)
			{
				char ch = displayChars[i].Char;
				// Empty positions read as '0', so a partly entered fraction like "5_" gives "50".
				builder.Append(!DisplayCharBase.IsCharEmpty(ch) ? ch : '0');	// any empty char will be considered as a '0'
			}
			return builder.ToString();
		}

		internal override bool IsInputFull()
		{
			// Full only when the number section is also full (or absent), because an insert can
			// still push a digit over into it.
			if(base.IsInputFull())
			{
				NumberSection intSection = this.NumberSection;
				if(intSection == null || intSection.IsInputFull())
					return true;
			}
			return false;
		}

		internal override void EraseChars(int startIndex, int endIndex)
		{
			// Callers may pass the range in either order; it is normalized before counting, so
			// 3..1 deletes three characters.
			if(startIndex > endIndex)
			{
				int tmp = startIndex;
				startIndex = endIndex;
				endIndex = tmp;
			}
			this.DeleteCharsAndShift(endIndex, 1 + endIndex - startIndex);
		}

		// Implement the ValidateSection by padding up the partially entered input 
		// with '0's so the section is valid
		public override bool ValidateSection(bool contentModificationsAllowed)
		{
			if(contentModificationsAllowed)
			{
				if(!this.IsEmpty)
					this.PadWithZeroHelper(true);
				NumberSection intSection = this.NumberSection;
				// A value entered only in the number section still gets its fraction filled with
				// zeros.
				if(intSection!= null && !intSection.IsEmpty)
					this.PadWithZeroHelper(true);
			}
			return true;
		}

		
		internal override void PadWithZero() 
		{
			this.PadWithZeroHelper(false);
		}

		private void PadWithZeroHelper(bool force) 
		{
			int count = this.DisplayChars.Count;
			for( int i = count - 1; i >= 0; i--) 
			{
				DisplayCharBase digitPos = this.DisplayChars[i];
				if( digitPos.IsEmpty) 
				{
					// Without force, a trailing empty last digit stops padding, so a fraction
					// still being typed is not filled.
					if (i == count - 1 && ! force )
						break;
					digitPos.Char = '0';
				}
			}
		}
		/// <summary>
		/// Returns the orientation of the section.
		/// </summary>
		public override Orientation Orientation
		{
			get
			{
				// Right to left because digits enter at the right end.
				return Orientation.RightToLeft;
			}
		}

		internal override SectionBase InternalClone(SectionsCollection sections)
		{
			FractionPart section = new FractionPartContinuous(this.NumberOfDigits);
			this.InternalCopy(section);

			section.InitSectionsCollection(sections);

			return section;
		}
	}
}
