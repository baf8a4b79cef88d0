using System;
using System.Globalization;
using System.Text;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Edit section holding the integer digits of a number (the "nnn,nnn" part of a numeric mask,
	/// and the base of the day, month, year and time sections). Digits fill from the right, like
	/// a calculator: a typed digit pushes the ones before it to the left. The first positions may
	/// hold a plus or minus sign when the section allows negative values.
	/// </summary>
	public class NumberSection : EditSectionBase
	{
		#region Private Members

		private decimal minValue;
		private decimal maxValue;
		private SignDisplayType? signType;
		private bool ignoreStrictSignChecking;

		/// <summary>
		/// The minimum value of the whole number (integer part and fraction together) last applied
		/// by the editor; a negative one lets the digits take a sign even when <see cref="MinValue"/>
		/// of the integer part is zero, as in -0.5.
		/// </summary>
		internal decimal lastConvertedMinValWithFractionPart;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Creates a section of <paramref name="digits"/> digit positions. Its range is zero to the
		/// largest number the digits can show.
		/// </summary>
		/// <param name="digits">Number of digit positions, at least one.</param>
		public NumberSection( int digits ) : base()
		{
			if ( digits < 1 )
				throw new ArgumentOutOfRangeException( "digits" );

			for ( int i = 0; i < digits; i++ )
				this.DisplayChars.Add( new DigitChar( this ) );

			this.minValue = 0m;
			this.maxValue = GetLargestNumber( digits );
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The smallest value the section accepts. A negative minimum lets the user type a sign.
		/// </summary>
		internal decimal MinValue
		{
			get { return this.minValue; }
			set { this.minValue = value; }
		}

		/// <summary>
		/// The largest value the section accepts.
		/// </summary>
		internal decimal MaxValue
		{
			get { return this.maxValue; }
			set { this.maxValue = value; }
		}

		/// <summary>
		/// The number of digit positions of the section.
		/// </summary>
		internal int NumberOfDigits
		{
			get
			{
				int count = 0;

				for ( int i = 0, n = this.DisplayChars.Count; i < n; i++ )
				{
					if ( this.DisplayChars[i].IsEditable )
						count++;
				}

				return count;
			}
		}

		/// <summary>
		/// How the sign is shown: <see cref="SignDisplayType.ShowAlways"/> draws a plus before a
		/// non-negative number; null shows a sign only for negative numbers.
		/// </summary>
		internal SignDisplayType? SignType
		{
			get { return this.signType; }
			set { this.signType = value; }
		}

		/// <summary>
		/// True while the editor writes a whole value at once; the digits then accept signs and
		/// digits anywhere, without the typing rules that keep the sign in front.
		/// </summary>
		internal bool IgnoreStrictSignChecking
		{
			get { return this.ignoreStrictSignChecking; }
			set { this.ignoreStrictSignChecking = value; }
		}

		/// <summary>
		/// True when the section holds a minus sign.
		/// </summary>
		internal bool IsNegative
		{
			get
			{
				char minus = this.MinusSignChar;

				for ( int i = 0, n = this.DisplayChars.Count; i < n; i++ )
				{
					if ( this.DisplayChars[i].Char == minus )
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Number sections fill from the right.
		/// </summary>
		public override Orientation Orientation
		{
			get { return Orientation.RightToLeft; }
		}

		internal override bool SupportsSpinning
		{
			get { return true; }
		}

		#endregion Properties

		#region Static helpers

		/// <summary>
		/// Writes <paramref name="value"/> with leading zeros to at least <paramref name="digits"/>
		/// digits, e.g. 7 and 3 give "007"; a negative value keeps its sign in front ("-07").
		/// </summary>
		internal static string PadNumber( long value, int digits )
		{
			if ( value < 0 )
				return "-" + ( -value ).ToString( CultureInfo.InvariantCulture ).PadLeft( Math.Max( 0, digits - 1 ), '0' );

			return value.ToString( CultureInfo.InvariantCulture ).PadLeft( digits, '0' );
		}

		/// <summary>
		/// Writes a whole decimal without fraction digits or separators, e.g. 12.0m gives "12".
		/// </summary>
		internal static string DecimalToString( decimal value )
		{
			return decimal.Truncate( value ).ToString( "0", CultureInfo.InvariantCulture );
		}

		private static decimal GetLargestNumber( int digits )
		{
			// decimal holds 28 digits; longer sections are capped at its maximum.
			if ( digits >= 28 )
				return decimal.MaxValue;

			decimal value = 1m;

			for ( int i = 0; i < digits; i++ )
				value *= 10m;

			return value - 1m;
		}

		#endregion Static helpers

		#region Value conversion

		/// <summary>
		/// Returns the value of the section as an integer; an empty section gives 0.
		/// </summary>
		/// <exception cref="FormatException">The digits do not form a number.</exception>
		internal int ToInt()
		{
			decimal value;

			if ( !this.ParseToDecimal( out value ) )
			{
				if ( this.IsEmpty )
					return 0;

				throw new FormatException( this.GetText( MaskMode.Raw ) );
			}

			return (int)value;
		}

		/// <summary>
		/// Reads the section as an integer. False when it is empty or does not form a number.
		/// </summary>
		internal bool ParseToInt( out int value )
		{
			decimal d;

			if ( this.ParseToDecimal( out d ) && d >= int.MinValue && d <= int.MaxValue )
			{
				value = (int)d;
				return true;
			}

			value = 0;
			return false;
		}

		/// <summary>
		/// Reads the section as a decimal. False when it is empty or does not form a number.
		/// </summary>
		internal bool ParseToInt( out decimal value )
		{
			return this.ParseToDecimal( out value );
		}

		private bool ParseToDecimal( out decimal value )
		{
			value = 0m;

			string text = this.GetNumberText();

			if ( text.Length == 0 || text == "-" || text == "+" )
				return false;

			return decimal.TryParse( text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value );
		}

		/// <summary>
		/// The filled positions as an invariant number string: the section's own sign characters
		/// become '-' and '+', empty positions are skipped.
		/// </summary>
		private string GetNumberText()
		{
			StringBuilder sb = new StringBuilder( this.DisplayChars.Count );
			char minus = this.MinusSignChar;
			char plus = this.PlusSignChar;
			bool negative = false;

			for ( int i = 0, n = this.DisplayChars.Count; i < n; i++ )
			{
				char c = this.DisplayChars[i].Char;

				if ( DisplayCharBase.IsCharEmpty( c ) )
					continue;

				if ( c == minus )
					negative = !negative;
				else if ( c == plus )
					continue;
				else if ( char.IsDigit( c ) )
					sb.Append( (char)( '0' + (int)char.GetNumericValue( c ) ) );
				else
					return c.ToString();
			}

			if ( negative )
				sb.Insert( 0, '-' );

			return sb.ToString();
		}

		#endregion Value conversion

		#region SetText

		/// <summary>
		/// Sets the digits from <paramref name="text"/>, aligned to the right: "42" in a four digit
		/// section fills the last two positions. A leading '-' (or the culture's minus sign) is kept
		/// in front of the digits; characters beyond the section's width are cut from the left.
		/// </summary>
		public override void SetText( string text )
		{
			if ( text == null )
				text = string.Empty;

			char minus = this.MinusSignChar;
			char plus = this.PlusSignChar;

			bool negative = false;
			bool positiveSign = false;
			StringBuilder digits = new StringBuilder( text.Length );

			for ( int i = 0; i < text.Length; i++ )
			{
				char c = text[i];

				if ( c == '-' || c == minus )
					negative = true;
				else if ( c == '+' || c == plus )
					positiveSign = true;
				else if ( char.IsDigit( c ) )
					digits.Append( c );
			}

			bool wasIgnoring = this.ignoreStrictSignChecking;
			this.ignoreStrictSignChecking = true;

			try
			{
				this.EraseAllChars();

				int pos = this.DisplayChars.Count - 1;

				for ( int i = digits.Length - 1; i >= 0 && pos >= 0; i--, pos-- )
				{
					while ( pos >= 0 && !this.DisplayChars[pos].IsEditable )
						pos--;

					if ( pos < 0 )
						break;

					this.DisplayChars[pos].Char = digits[i];
				}

				while ( pos >= 0 && !this.DisplayChars[pos].IsEditable )
					pos--;

				if ( pos >= 0 )
				{
					if ( negative )
						this.DisplayChars[pos].Char = minus;
					else if ( positiveSign && this.signType == SignDisplayType.ShowAlways )
						this.DisplayChars[pos].Char = plus;
				}
			}
			finally
			{
				this.ignoreStrictSignChecking = wasIgnoring;
			}
		}

		#endregion SetText

		#region Validation

		/// <summary>
		/// Checks that <paramref name="str"/> is a number of at most the section's digits within
		/// its range, and writes it back without prompt or pad characters.
		/// </summary>
		public override bool ValidateString( ref string str )
		{
			str = StripOutPadPromptCharacters( str, this );

			if ( str.Length == 0 )
				return true;

			decimal value;

			if ( !decimal.TryParse( str, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value ) )
				return false;

			if ( value != decimal.Truncate( value ) )
				return false;

			string digits = DecimalToString( decimal.Negate( Math.Abs( value ) ) ).TrimStart( '-' );

			if ( digits.Length > this.NumberOfDigits )
				return false;

			if ( value < this.minValue || value > this.maxValue )
				return false;

			str = DecimalToString( value );
			return true;
		}

		/// <summary>
		/// Checks that the digits form a number within <see cref="MinValue"/> and
		/// <see cref="MaxValue"/>. When <paramref name="contentModificationsAllowed"/> is true, gaps
		/// between the digits are closed first, so "1_2" becomes "_12". An empty section is valid.
		/// </summary>
		public override bool ValidateSection( bool contentModificationsAllowed )
		{
			if ( this.IsEmpty )
				return true;

			if ( contentModificationsAllowed )
				this.CloseGaps();

			decimal value;

			if ( !this.ParseToDecimal( out value ) )
			{
				// A lone sign counts as empty.
				string text = this.GetNumberText();
				return text == "-" || text == "+";
			}

			return value >= this.minValue && value <= this.maxValue;
		}

		/// <summary>
		/// Moves the filled positions to the right end, keeping their order.
		/// </summary>
		private void CloseGaps()
		{
			int count = this.DisplayChars.Count;
			int target = count - 1;

			for ( int i = count - 1; i >= 0; i-- )
			{
				DisplayCharBase ch = this.DisplayChars[i];

				if ( !ch.IsEditable || ch.IsEmpty )
					continue;

				while ( target > i && !this.DisplayChars[target].IsEditable )
					target--;

				if ( target != i )
				{
					this.DisplayChars[target].Char = ch.Char;
					ch.Char = '\0';
				}

				target--;
			}
		}

		#endregion Validation

		#region Editing

		/// <summary>
		/// A character can be typed at <paramref name="pos"/> when it fits there and the first
		/// position is free, since the digits before <paramref name="pos"/> move one place left.
		/// </summary>
		internal override bool CanInsertCharAt( int pos, char c )
		{
			if ( pos < 0 || pos >= this.DisplayChars.Count )
				return false;

			DisplayCharBase ch = this.DisplayChars[pos];

			if ( ch == null || !ch.IsEditable || !ch.MatchChar( c ) )
				return false;

			// Typing into a free position needs no shift.
			if ( ch.IsEmpty )
				return true;

			DisplayCharBase first = this.FirstDisplayChar;

			if ( first == null || !first.IsEmpty )
				return false;

			return this.CanShiftLeft( 0, 1 );
		}

		/// <summary>
		/// Puts <paramref name="c"/> at <paramref name="pos"/>, moving the digits up to it one
		/// place left when the position is taken.
		/// </summary>
		internal override bool InsertCharAt( int pos, char c )
		{
			if ( !this.CanInsertCharAt( pos, c ) )
				return false;

			DisplayCharBase target = this.DisplayChars[pos];

			if ( !target.IsEmpty )
			{
				for ( int i = 0; i < pos; i++ )
				{
					DisplayCharBase ch = this.DisplayChars[i];

					if ( !ch.IsEditable )
						continue;

					int next = i + 1;

					while ( next <= pos && !this.DisplayChars[next].IsEditable )
						next++;

					if ( next <= pos )
						ch.Char = this.DisplayChars[next].Char;
				}
			}

			target.Char = c;
			return true;
		}

		/// <summary>
		/// Removes the character at <paramref name="pos"/>; the characters before it move one
		/// place right, so the number stays aligned to the right.
		/// </summary>
		internal override bool DeleteCharAndShift( int pos )
		{
			if ( pos < 0 || pos >= this.DisplayChars.Count )
				return false;

			for ( int i = pos; i >= 0; i-- )
			{
				DisplayCharBase ch = this.DisplayChars[i];

				if ( !ch.IsEditable )
					continue;

				int prev = i - 1;

				while ( prev >= 0 && !this.DisplayChars[prev].IsEditable )
					prev--;

				ch.Char = prev >= 0 ? this.DisplayChars[prev].Char : '\0';
			}

			return true;
		}

		internal override bool DeleteCharsAndShift( int pos, int count )
		{
			bool done = true;

			for ( int i = 0; i < count; i++ )
				done &= this.DeleteCharAndShift( Math.Min( this.DisplayChars.Count - 1, pos + count - 1 ) );

			return done;
		}

		#endregion Editing

		#region Spinning

		internal override bool CanSpin( bool up )
		{
			if ( this.MaskedEdit != null && this.MaskedEdit.SpinWrappingAllowed )
				return true;

			decimal value;

			if ( !this.ParseToDecimal( out value ) )
				return true;

			return up ? value < this.maxValue : value > this.minValue;
		}

		/// <summary>
		/// Steps the value one up or down within the section's range; <paramref name="setLimit"/>
		/// jumps to the maximum (up) or the minimum (down) instead.
		/// </summary>
		internal override bool Spin( bool up, bool setLimit )
		{
			return this.Spin( up, setLimit, this.minValue, this.maxValue );
		}

		/// <summary>
		/// Steps the value within <paramref name="minValue"/> and <paramref name="maxValue"/>. An
		/// empty or unreadable section starts from the minimum.
		/// </summary>
		internal bool Spin( bool up, bool setLimit, decimal minValue, decimal maxValue )
		{
			if ( setLimit )
				return this.Spin( up, true, up ? maxValue : minValue, minValue, maxValue );

			decimal value;

			if ( !this.ParseToDecimal( out value ) )
			{
				this.SetText( DecimalToString( minValue ) );
				return true;
			}

			return this.Spin( up, false, up ? value + 1 : value - 1, minValue, maxValue );
		}

		/// <summary>
		/// Writes <paramref name="val"/>, the value after the step, when it lies within the range.
		/// Outside it the value wraps to the other end when the editor allows wrapping; otherwise
		/// nothing changes and false is returned.
		/// </summary>
		internal virtual bool Spin( bool up, bool setLimit, decimal val, decimal minValue, decimal maxValue )
		{
			if ( val < minValue || val > maxValue )
			{
				bool wrap = this.MaskedEdit != null && this.MaskedEdit.SpinWrappingAllowed;

				if ( !wrap || setLimit )
				{
					if ( setLimit )
						val = Math.Min( maxValue, Math.Max( minValue, val ) );
					else
						return false;
				}
				else
					val = up ? minValue : maxValue;
			}

			try
			{
				this.SetText( DecimalToString( val ) );
				return true;
			}
			catch ( Exception )
			{
				return false;
			}
		}

		#endregion Spinning

		#region Clone

		internal override SectionBase InternalClone( SectionsCollection sections )
		{
			NumberSection section = new NumberSection( this.NumberOfDigits );
			this.InternalCopy( section );
			section.InitSectionsCollection( sections );
			return section;
		}

		internal override void InternalCopy( SectionBase dest )
		{
			base.InternalCopy( dest );

			NumberSection section = dest as NumberSection;

			if ( section != null )
			{
				section.minValue = this.minValue;
				section.maxValue = this.maxValue;
				section.signType = this.signType;
				section.ignoreStrictSignChecking = this.ignoreStrictSignChecking;
				section.lastConvertedMinValWithFractionPart = this.lastConvertedMinValWithFractionPart;

				// The parser marks the digits followed by a thousands separator; the copy keeps
				// the marks where its digits line up with these.
				for ( int i = 0, n = Math.Min( this.DisplayChars.Count, section.DisplayChars.Count ); i < n; i++ )
				{
					DigitChar from = this.DisplayChars[i] as DigitChar;
					DigitChar to = section.DisplayChars[i] as DigitChar;

					if ( from != null && to != null )
						to.HasComma = from.HasComma;
				}
			}
		}

		#endregion Clone
	}
}
