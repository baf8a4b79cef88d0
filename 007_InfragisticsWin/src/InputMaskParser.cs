using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win
{
	/// <summary>
	/// Turns an input mask string into the sections of a masked editor.
	/// </summary>
	/// <remarks>
	/// <para>Placeholders: <c>#</c> and <c>9</c> a digit, <c>A</c> and <c>a</c> a letter or digit,
	/// <c>?</c> a letter, <c>&amp;</c> and <c>C</c> any character. Runs of <c>n</c> form a number
	/// filled from the right; a <c>,</c> inside the run marks a thousands separator, a leading
	/// <c>-</c> or <c>+</c> allows negative values (<c>+</c> always shows the sign), and a
	/// <c>.</c> followed by more <c>n</c> adds the fraction digits.</para>
	/// <para>Date and time parts: <c>mm</c> (month, or minutes after an hour), <c>dd</c>,
	/// <c>yy</c>, <c>yyyy</c>, <c>hh</c>, <c>ss</c>, <c>tt</c> (AM/PM), <c>g</c>/<c>gg</c> (era).</para>
	/// <para><c>&gt;</c> and <c>&lt;</c> turn the following characters to upper or lower case,
	/// <c>\</c> makes the next character a literal, and every other character is a literal. The
	/// tokens <c>{date}</c>, <c>{time}</c>, <c>{longtime}</c>, <c>{double:i.f}</c> and
	/// <c>{currency:i.f}</c> stand for the culture's default masks, and a leading <c>{LOC}</c>
	/// replaces the literals <c>. , : /</c> with the culture's separators.</para>
	/// </remarks>
	internal static class InputMaskParser
	{
		#region Constants

		/// <summary>
		/// Characters with a meaning in a mask; a literal one needs a backslash before it.
		/// </summary>
		private const string SpecialChars = "#9Aa?&Cn<>\\.,-+{}mdyhstg";

		#endregion Constants

		#region EscapeLiteralsInString

		/// <summary>
		/// Puts a backslash before each character of <paramref name="str"/> that has a meaning in a
		/// mask, so the string can be placed in a mask as plain text (e.g. a currency symbol).
		/// </summary>
		/// <returns>True when at least one character had to be escaped.</returns>
		internal static bool EscapeLiteralsInString( string str, out string escaped )
		{
			if ( string.IsNullOrEmpty( str ) )
			{
				escaped = str ?? string.Empty;
				return false;
			}

			StringBuilder sb = new StringBuilder( str.Length * 2 );
			bool any = false;

			foreach ( char c in str )
			{
				if ( SpecialChars.IndexOf( c ) >= 0 )
				{
					sb.Append( '\\' );
					any = true;
				}

				sb.Append( c );
			}

			escaped = sb.ToString();
			return any;
		}

		#endregion EscapeLiteralsInString

		#region Parse

		/// <summary>
		/// Parses <paramref name="mask"/> into <paramref name="sections"/>, taking separators,
		/// AM/PM designators and eras from <paramref name="formatProvider"/>. A null or empty mask
		/// gives an empty collection.
		/// </summary>
		internal static void Parse( string mask, out SectionsCollection sections, IFormatProvider formatProvider )
		{
			sections = new SectionsCollection();

			if ( string.IsNullOrEmpty( mask ) )
				return;

			bool localize = false;

			if ( mask.StartsWith( EditorWithMask.LOCALIZED_ESCAPE_SEQUENCE, StringComparison.OrdinalIgnoreCase ) )
			{
				localize = true;
				mask = mask.Substring( EditorWithMask.LOCALIZED_ESCAPE_SEQUENCE.Length );
			}

			mask = ExpandTokens( mask, formatProvider );

			new Builder( sections, formatProvider, localize ).Build( mask );
		}

		/// <summary>
		/// Replaces the {date}, {time}, {longtime}, {double:i.f} and {currency:i.f} tokens with the
		/// masks they stand for. Unknown braces are left as they are.
		/// </summary>
		private static string ExpandTokens( string mask, IFormatProvider formatProvider )
		{
			if ( mask.IndexOf( '{' ) < 0 )
				return mask;

			StringBuilder sb = new StringBuilder( mask.Length + 16 );
			int i = 0;

			while ( i < mask.Length )
			{
				char c = mask[i];

				if ( c == '\\' && i + 1 < mask.Length )
				{
					sb.Append( c ).Append( mask[i + 1] );
					i += 2;
					continue;
				}

				int close = c == '{' ? mask.IndexOf( '}', i + 1 ) : -1;
				string expansion = close > i ? ExpandToken( mask.Substring( i + 1, close - i - 1 ), formatProvider ) : null;

				if ( expansion != null )
				{
					sb.Append( expansion );
					i = close + 1;
				}
				else
				{
					sb.Append( c );
					i++;
				}
			}

			return sb.ToString();
		}

		private static string ExpandToken( string token, IFormatProvider formatProvider )
		{
			string name = token;
			string args = null;
			int colon = token.IndexOf( ':' );

			if ( colon >= 0 )
			{
				name = token.Substring( 0, colon );
				args = token.Substring( colon + 1 );
			}

			switch ( name.Trim().ToLowerInvariant() )
			{
				case "date":
				{
					string lastMask = null, lastPattern = null;
					char lastSeparator = '\0';
					return EditorWithMask.CalcDefaultDateMaskHelper( formatProvider, true, ref lastMask, ref lastPattern, ref lastSeparator );
				}
				case "time":
				{
					string lastMask = null, lastPattern = null;
					char lastSeparator = '\0';
					return EditorWithMask.CalcDefaultTimeMaskHelper( formatProvider, ref lastMask, ref lastPattern, ref lastSeparator );
				}
				case "longtime":
					return EditorWithMask.CalcDefaultLongTimeMaskHelper( formatProvider );
				case "double":
				case "currency":
				{
					int integerDigits, fractionDigits;
					char sign;
					ParseNumberArgs( args, out integerDigits, out fractionDigits, out sign );

					return name.Trim().ToLowerInvariant() == "double"
						? EditorWithMask.CalcDefaultDoubleMask( formatProvider, integerDigits, fractionDigits, sign )
						: EditorWithMask.CalcDefaultCurrencyMask( formatProvider, integerDigits, fractionDigits, sign );
				}
				default:
					return null;
			}
		}

		/// <summary>
		/// Reads "[-|+]i.f": the sign, the integer and the fraction digit counts. Missing counts
		/// are -1, which takes the culture's defaults.
		/// </summary>
		private static void ParseNumberArgs( string args, out int integerDigits, out int fractionDigits, out char sign )
		{
			integerDigits = -1;
			fractionDigits = -1;
			sign = '\0';

			if ( string.IsNullOrEmpty( args ) )
				return;

			args = args.Trim();

			if ( args.Length > 0 && ( args[0] == '-' || args[0] == '+' ) )
			{
				sign = args[0];
				args = args.Substring( 1 );
			}

			string[] parts = args.Split( '.' );
			int value;

			if ( parts.Length > 0 && int.TryParse( parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out value ) )
				integerDigits = value;

			if ( parts.Length > 1 && int.TryParse( parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out value ) )
				fractionDigits = value;
		}

		#endregion Parse

		#region Builder

		/// <summary>
		/// Walks a mask once, collecting literal and placeholder runs into sections.
		/// </summary>
		private sealed class Builder
		{
			private readonly SectionsCollection sections;
			private readonly IFormatProvider formatProvider;
			private readonly bool localize;

			private SectionBase current;
			private FilterType filter = FilterType.Unchanged;
			private bool lastWasHour;
			private bool hasAMPM;
			private bool hasEra;

			internal Builder( SectionsCollection sections, IFormatProvider formatProvider, bool localize )
			{
				this.sections = sections;
				this.formatProvider = formatProvider;
				this.localize = localize;
			}

			internal void Build( string mask )
			{
				int i = 0;

				while ( i < mask.Length )
				{
					char c = mask[i];

					switch ( c )
					{
						case '\\':
							if ( i + 1 < mask.Length )
							{
								this.AddLiteral( mask[i + 1] );
								i += 2;
							}
							else
								i++;
							continue;

						case '>':
							this.filter = FilterType.UpperCase;
							i++;
							continue;

						case '<':
							this.filter = FilterType.LowerCase;
							i++;
							continue;

						case '#':
						case '9':
							this.AddInputChar( new DigitChar() );
							i++;
							continue;

						case 'A':
						case 'a':
							this.AddInputChar( new AlphaNumericChar() );
							i++;
							continue;

						case '?':
							this.AddInputChar( new AlphaChar() );
							i++;
							continue;

						case '&':
						case 'C':
							this.AddInputChar( new KeyboardAndForeignChar() );
							i++;
							continue;
					}

					if ( c == 'n' || ( ( c == '-' || c == '+' ) && i + 1 < mask.Length && IsNumberStart( mask, i + 1 ) ) )
					{
						i = this.AddNumber( mask, i );
						continue;
					}

					int length = RunLength( mask, i );

					if ( this.TryAddDateTimePart( c, length ) )
					{
						i += length;
						continue;
					}

					this.AddLiteral( this.localize ? Localize( c ) : c );
					i++;
				}

				this.Finish();
			}

			#region Date and time parts

			private bool TryAddDateTimePart( char c, int length )
			{
				SectionBase section = null;
				bool isHour = false;

				switch ( c )
				{
					case 'm':
						if ( length != 2 )
							return false;
						section = this.lastWasHour ? (SectionBase)new MinuteSection() : new MonthSection();
						break;
					case 'd':
						if ( length != 2 )
							return false;
						section = new DaySection();
						break;
					case 'y':
						if ( length != 2 && length != 4 )
							return false;
						section = new YearSection( length == 4 );
						break;
					case 'h':
						if ( length != 2 )
							return false;
						section = new HourSection();
						isHour = true;
						break;
					case 's':
						if ( length != 2 )
							return false;
						section = new SecondSection();
						break;
					case 't':
						if ( length != 2 )
							return false;
						section = new AMPMSection(
							EditorWithMask.GetCultureAMPMDesignator( true, this.formatProvider ),
							EditorWithMask.GetCultureAMPMDesignator( false, this.formatProvider ) );
						this.hasAMPM = true;
						break;
					case 'g':
						if ( length > 2 )
							return false;
						Type calendarType;
						List<EraSection.EraInfo> eras = EditorWithMask.GetCultureEras( this.formatProvider, out calendarType );
						if ( eras == null || eras.Count == 0 )
							return false;
						section = new EraSection( eras, calendarType, length == 1 );
						this.hasEra = true;
						break;
					default:
						return false;
				}

				this.AddSection( section );

				// A minute section follows an hour only through separators, so the flag stays up
				// across literals and drops at any other edit section.
				this.lastWasHour = isHour || ( this.lastWasHour && section is SecondSection );
				return true;
			}

			private static int RunLength( string mask, int start )
			{
				int end = start;

				while ( end < mask.Length && mask[end] == mask[start] )
					end++;

				return end - start;
			}

			#endregion Date and time parts

			#region Numbers

			private static bool IsNumberStart( string mask, int index )
			{
				return index < mask.Length && mask[index] == 'n';
			}

			/// <summary>
			/// Adds the number that starts at <paramref name="start"/>: the optional sign, the
			/// integer run with its separators, and a fraction after a '.'. Returns the index after it.
			/// </summary>
			private int AddNumber( string mask, int start )
			{
				int i = start;
				char sign = '\0';

				if ( mask[i] == '-' || mask[i] == '+' )
					sign = mask[i++];

				// Digit count and the digits followed by a separator (counted from the left).
				int digits = 0;
				List<int> commaAfter = new List<int>();

				while ( i < mask.Length )
				{
					if ( mask[i] == 'n' )
					{
						digits++;
						i++;
					}
					else if ( mask[i] == ',' && digits > 0 && i + 1 < mask.Length && mask[i + 1] == 'n' )
					{
						commaAfter.Add( digits - 1 );
						i++;
					}
					else
						break;
				}

				// The sign takes a position of its own in front of the digits.
				int positions = digits + ( sign != '\0' ? 1 : 0 );
				NumberSection number = new NumberSection( positions );
				decimal max = number.MaxValue;

				if ( sign != '\0' )
				{
					max = 1m;
					for ( int d = 0; d < digits && d < 28; d++ )
						max *= 10m;
					max -= 1m;

					number.MaxValue = max;
					number.MinValue = -max;

					if ( sign == '+' )
						number.SignType = SignDisplayType.ShowAlways;
				}

				int offset = sign != '\0' ? 1 : 0;

				foreach ( int digitIndex in commaAfter )
				{
					DigitChar digit = number.DisplayChars[digitIndex + offset] as DigitChar;

					if ( digit != null )
						digit.HasComma = true;
				}

				number.SetFilterToAllChars( this.filter );
				this.AddSection( number );
				this.lastWasHour = false;

				// A '.' followed by digits starts the fraction.
				if ( i + 1 < mask.Length && mask[i] == '.' && mask[i + 1] == 'n' )
				{
					this.StartLiteralSection();
					DecimalSeperatorChar separator = new DecimalSeperatorChar( EditorWithMask.GetCultureChar( '.', this.formatProvider ) );
					separator.Initialize( this.current );
					this.current.DisplayChars.Add( separator );
					this.current = null;

					i++;
					int fractionDigits = 0;

					while ( i < mask.Length && mask[i] == 'n' )
					{
						fractionDigits++;
						i++;
					}

					FractionPart fraction = new FractionPart( fractionDigits );
					fraction.SetFilterToAllChars( this.filter );
					this.AddSection( fraction );
				}

				return i;
			}

			#endregion Numbers

			#region Sections

			private void AddInputChar( InputCharBase displayChar )
			{
				if ( !( this.current is DisplayCharsEditSection ) || this.current is AMPMSection )
				{
					this.Finish();
					this.current = new DisplayCharsEditSection();
				}

				displayChar.Initialize( this.current );
				displayChar.FilterType = this.filter;
				this.current.DisplayChars.Add( displayChar );
				this.lastWasHour = false;
			}

			private void AddLiteral( char c )
			{
				this.StartLiteralSection();

				LiteralChar literal = new LiteralChar( c, this.current );
				literal.FilterType = this.filter;
				this.current.DisplayChars.Add( literal );
			}

			private void StartLiteralSection()
			{
				if ( this.current is LiteralSection )
					return;

				this.Finish();
				this.current = new LiteralSection();
			}

			private void AddSection( SectionBase section )
			{
				this.Finish();
				this.sections.Add( section );
			}

			/// <summary>
			/// Adds the run being collected, if any.
			/// </summary>
			private void Finish()
			{
				if ( this.current != null && this.current.DisplayChars.Count > 0 )
				{
					SectionBase section = this.current;
					this.current = null;

					// Literal sections between date parts are the date/time separators.
					this.sections.Add( section );
				}

				this.current = null;

				if ( this.hasAMPM || this.hasEra )
					this.AdjustForAMPMAndEra();
			}

			/// <summary>
			/// With an AM/PM part, hours run from 1 to 12; with an era part, years count within it.
			/// </summary>
			private void AdjustForAMPMAndEra()
			{
				for ( int i = 0, count = this.sections.Count; i < count; i++ )
				{
					HourSection hour = this.sections[i] as HourSection;

					if ( hour != null && this.hasAMPM && hour.MaxValue != 12 )
					{
						hour.MinValue = 1;
						hour.MaxValue = 12;
					}

					YearSection year = this.sections[i] as YearSection;

					if ( year != null && this.hasEra && !year.MaskDisplaysEraSection )
						year.MaskDisplaysEraSection = true;
				}
			}

			#endregion Sections

			private char Localize( char c )
			{
				switch ( c )
				{
					case '.':
					case ',':
					case ':':
					case '/':
						char culture = EditorWithMask.GetCultureChar( c, this.formatProvider );
						return culture != '\0' ? culture : c;
					default:
						return c;
				}
			}
		}

		#endregion Builder
	}
}
