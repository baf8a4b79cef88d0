using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Infragistics.Win.UltraWinGrid
{
	#region WildcardToRegexConverter

	/// <summary>
	/// Turns the wildcard pattern of a Like filter into a regular expression that matches the
	/// whole text: "*" stands for any characters, "?" for one character, "#" for one digit and
	/// "[...]" for one of the listed characters ("[!...]" for one not listed); every other
	/// character stands for itself.
	/// </summary>
	internal sealed class WildcardToRegexConverter
	{
		private WildcardToRegexConverter( )
		{
		}

		/// <summary>
		/// Returns the regular expression of the pattern; a null pattern throws.
		/// </summary>
		internal static Regex Convert( string pattern, bool ignoreCase )
		{
			if ( null == pattern )
				throw new ArgumentNullException( "pattern" );

			StringBuilder sb = new StringBuilder( "^" );

			for ( int i = 0; i < pattern.Length; i++ )
			{
				char c = pattern[i];
				switch ( c )
				{
					case '*':
						sb.Append( ".*" );
						break;
					case '?':
						sb.Append( '.' );
						break;
					case '#':
						sb.Append( "[0-9]" );
						break;
					case '[':
						int end = pattern.IndexOf( ']', i + 1 );
						if ( end < 0 )
						{
							sb.Append( Regex.Escape( "[" ) );
							break;
						}

						string list = pattern.Substring( i + 1, end - i - 1 );
						bool negate = list.StartsWith( "!" );
						if ( negate )
							list = list.Substring( 1 );

						sb.Append( negate ? "[^" : "[" ).Append( list.Replace( "\\", "\\\\" ).Replace( "^", "\\^" ).Replace( "[", "\\[" ) ).Append( ']' );
						i = end;
						break;
					default:
						sb.Append( Regex.Escape( c.ToString( ) ) );
						break;
				}
			}

			sb.Append( '$' );

			RegexOptions options = RegexOptions.Singleline | RegexOptions.CultureInvariant;
			if ( ignoreCase )
				options |= RegexOptions.IgnoreCase;

			return new Regex( sb.ToString( ), options );
		}
	}

	#endregion // WildcardToRegexConverter
}
