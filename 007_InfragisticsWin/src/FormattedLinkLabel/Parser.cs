#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;
using Infragistics.Win.AppStyling;
using System.Globalization;

#endregion Using directives

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Parse a document and convert it to a tree structure
	/// </summary>
	internal class Parser
	{
		internal const string VALUE_POSTFIX_POINT = "pt";
		internal const string VALUE_POSTFIX_PIXEL = "px";
		internal const string VALUE_POSTFIX_PERCENT = "%";
		internal const string SPACE = " ";
		internal const char DOUBLE_QUOTE = '"';

		private NodeRoot root;
		private string document;
		private XmlTextReader rr;

		internal const string NBSP = "nbsp";
		internal const string EDSP = "edsp";

		/// <summary>
		/// Initializes a new instance of the Parser class.
		/// </summary>
		/// <param name="document">Formatted text document</param>
		private Parser(string document)
		{
			this.document = document;
		}

		/// <summary>
		/// Gets the culture info
		/// </summary>
		internal static CultureInfo CultureInfo
		{ 
			// Invariant culture for parsing and lowering markup values, so the result is the same
			// on every machine.
			get { return CultureInfo.InvariantCulture; }
		}

		/// <summary>
		/// Gets the new line
		/// </summary>
		internal static string NEW_LINE
		{ 
			get { return Environment.NewLine; }
		}

		/// <summary>
		/// Parse the document and convert it to a tree structure
		/// </summary>
		/// <param name="document">Formatted text document</param>
		internal static NodeRoot Parse( string document )
		{
			Parser p = new Parser( document );
			p.Parse();
			
			return p.root;
		}

		#region NormalizeString

		/// <summary>
		/// Normalize the input string
		/// </summary>
		/// <param name="str">String to normalize</param>
		/// <returns>Returns the normalized string</returns>
		private static string NormalizeString( string str )
		{
			// The builder is created only when the first change is needed, so a string with
			// nothing to compress is returned as the same instance.
			StringBuilder sb = null;
			bool prevSpace = false;

			// Compress multiple spaces into one space
			for ( int i = 0; i < str.Length; i++ )
			{
				char ch = str[i];
				bool curSpace = IsWhiteSpace( ch );
				if ( curSpace )
				{
					// A run of two or more whitespace characters, or any whitespace other than a
					// plain space, forces a rewrite. For example, "a\t\tb" becomes "a b" and "a
					// b" becomes "a b". A single leading or trailing space is kept.
					if ( prevSpace || ' ' != ch )
					{
						if ( null == sb )
						{
							// first time
							sb = new StringBuilder( str, 0, i, str.Length - 1 );
						}

						// Every whitespace after the first one in a run is dropped.
						if ( prevSpace )
						{
							continue;
						}

						// replace the whitespace with a space
						ch = ' ';
					}
				}

				prevSpace = curSpace;

				// Append the charactor
				if ( null != sb )
				{
					sb.Append( ch );
				}
			}

			if ( null != sb )
			{
				return sb.ToString();
			}
			return str;
		}

		#endregion NormalizeString
		
		/// <summary>
		/// Add text node
		/// </summary>
		/// <param name="parentNode">Parent nodel</param>
		/// <param name="text">Text string</param>
		/// <param name="normalize">Indicates whether to normalize the string</param>
		private static void AddTextNode( NodeBase parentNode, string text, bool normalize )
		{
			if (normalize)
				text = NormalizeString(text);

			parentNode.AddChildNode( new NodeText( text ) );
		}

		/// <summary>
		/// Convert the escaped entity ref string to the actual value
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		internal static string FromEntityRef( string val )
		{
			for (int i = 0; i < Entities.Length; i+=2)
			{
				if( val == Entities[i] )
					return Entities[ 1 + i ];
			}

			return null;
		}

		/// <summary>
		/// Convert the string to the escaped entity ref
		/// </summary>
		/// <param name="val">Value string</param>
		/// <returns>Returns the escaped entity ref string</returns>
		internal static string ToEntityRef(string val)
		{
			for (int i = 1; i < Entities.Length; i+=2)
			{
				if( val == Entities[i] )
					return Entities[ i - 1 ];
			}

			return null;
		}

		/// <summary>
		/// Escape the text
		/// </summary>
		/// <param name="text">Input text</param>
		/// <returns>Escaped output text</returns>
		internal static string EscapeText( string text )
		{
			return EscapeText( text, true );
		}

		/// <summary>
		/// Escape the text
		/// </summary>
		/// <param name="text">Input text</param>
		/// <param name="skipNBSP">Skip escaping for non-breaking space</param>
		/// <returns>Escaped output text</returns>
		internal static string EscapeText( string text, bool skipNBSP )
		{
			// The loop walks the value slots (odd indexes), and i - 1 is the matching name. With
			// skipNBSP set, the nbsp and edsp pairs are left untouched.
			for ( int i = 1; i < Entities.Length; i += 2 )
			{
				if ( !skipNBSP || (i - 1) != NBSP_INDEX && (i - 1) != EBSP_INDEX )
					text = text.Replace( Entities[i], "&" + Entities[i - 1] + ";" );
			}

			return text;
		}

		/// <summary>
		/// Unescape the text
		/// </summary>
		/// <param name="text">Input escaped text</param>
		/// <param name="skipNBSP">Skip unescaping for the non-breaking space</param>
		/// <returns>Unescaped output text</returns>
		internal static string UnescapeText( string text, bool skipNBSP )
		{
			// Mirrors EscapeText, turning "&name;" back into its value in table order. With
			// skipNBSP set, nbsp and edsp references stay in the text.
			for ( int i = 1; i < Entities.Length; i += 2 )
			{
				if ( !skipNBSP || (i - 1) != NBSP_INDEX && (i - 1) != EBSP_INDEX )
					text = text.Replace( "&" + Entities[i - 1] + ";", Entities[i] );
			}

			return text;
		}

		/// <summary>
		/// Parse the document and convert it to a tree structure
		/// </summary>
		private void Parse()
		{
			// Create the root node
			this.root = new NodeRoot();

			if( null == document || document.Length <= 0 )
				return;

			// Remove chars in the format string that will break the XML parser
			document = CleanInvalidXmlChars( document );

			// Construct the text reader
			this.rr = new XmlTextReader( document, XmlNodeType.Element, null );
			this.rr.Normalization = true;
			// All whitespace is reported, so spaces between tags are kept as text nodes and not
			// lost.
			this.rr.WhitespaceHandling = WhitespaceHandling.All;

			// Current node pointer
			NodeBase currentNode = this.root;

			// Read document
			while( this.rr.Read() )
			{
				NodeBase newNode;

				switch( this.rr.NodeType )
				{
						// Text
					case XmlNodeType.Text:
					case XmlNodeType.CDATA:
					case XmlNodeType.Whitespace:
					case XmlNodeType.SignificantWhitespace:
						
						// CDATA text is kept exactly as written; other text has its whitespace
						// runs compressed to one space.
						AddTextNode( currentNode, rr.Value, rr.NodeType != XmlNodeType.CDATA );
						break;

						// Entity reference
					case XmlNodeType.EntityReference:

						string entityRef = rr.Name;
						string val = Parser.FromEntityRef( entityRef );
						if( null != val && val.Length > 0 )
						{
							// Consecutive nbsp references are merged into one NodeNBSP with a
							// count. For example, three "&nbsp;" in a row give one node with
							// SpaceCount 3.
							if ( NBSP == entityRef )
							{
								if ( currentNode.LastChildNode is NodeNBSP )
								{
									NodeNBSP node = (NodeNBSP) currentNode.LastChildNode;
									node.SpaceCount += 1;
								}
								else
								{
									NodeNBSP node = new NodeNBSP();
									node.SpaceCount = 1;
									currentNode.AddChildNode( node );
								}
							}
							else if ( EDSP == entityRef )
							{
								if ( currentNode.LastChildNode is NodeEditSpace )
								{
									NodeEditSpace node = (NodeEditSpace) currentNode.LastChildNode;
									node.SpaceCount += 1;
								}
								else
								{
									NodeEditSpace node = new NodeEditSpace();
									node.SpaceCount = 1;
									currentNode.AddChildNode( node );
								}
							}
							else
								AddTextNode( currentNode, val, false );
						}
						break;

						// Element node
					case XmlNodeType.Element:

						// Create the element node
						newNode = CreateNode();

						// Add node to the tree
						currentNode.AddChildNode( newNode );
						
						// Go down only if it is not empty element
						if ( !rr.IsEmptyElement )
							currentNode = newNode;
						break;

						// End of element and get back to parent node
					case XmlNodeType.EndElement:

						// A stray end tag at the top level would leave no parent, so parsing falls
						// back to the root and carries on.
						currentNode = currentNode.Parent;
						if ( null == currentNode )
							currentNode = this.root;

						break;
					case XmlNodeType.Attribute:
						break;

					default:
						break;
				}
			}
		}

		/// <summary>
		/// Create the node
		/// </summary>
		/// <returns></returns>
		private NodeBase CreateNode()
		{
			// Tag names are matched case-insensitively, so <B> and <b> both give NodeBold.
			// Unrecognised tags become NodeUnknown and are still kept in the tree.
			string name = rr.Name.ToLower();

			NodeBase newNode;
			switch ( name )
			{
				case "a":
					newNode = new NodeAnchor();
					break;
				case "b":
					newNode = new NodeBold();
					break;
				case "br":
					newNode = new NodeBreakLine();
					break;
				case "em":
					newNode = new NodeEmphasize();
					break;
				case "font":
					newNode = new NodeFont();
					break;
				case "hr":
					newNode = new NodeHR();
					break;
				case "img":
					newNode = new NodeImage();
					break;
				case "i":
					newNode = new NodeItalics();
					break;
				case "p":
					newNode = new NodeParagraph();
					break;
				case null:
					newNode = new NodeRoot();
					break;
				case "span":
					newNode = new NodeSpan();
					break;
				case "strong":
					newNode = new NodeStrong();
					break;
				case "u":
					newNode = new NodeUnderline();
					break;
				case "s":
					newNode = new NodeStrikeout();
					break;
				case "sub":
					newNode = new NodeSubcript();
					break;
				case "sup":
					newNode = new NodeSuperscript();
					break;
				default:
					newNode = new NodeUnknown();
					break;
			}

			// Read the attributes of the node
			if ( this.rr.HasAttributes )
			{
				newNode.ReadAttributes( rr );
				// ReadAttributes leaves the reader on an attribute. Moving back to the element is
				// needed before Parse checks IsEmptyElement and calls the next Read.
				this.rr.MoveToElement();
			}
			
			return newNode;
		}

		/// <summary>
		/// Remove any characters that would break the parser.
		/// </summary>
		/// <param name="text">The original text</param>
		/// <returns>Original text with problem characters removed</returns>
		private static string CleanInvalidXmlChars(string text)
		{
			// Strips the 0x1F control character, which XmlTextReader rejects in text and which
			// would stop the parse with an exception.
			string re = @"[\x1f]";

			return Regex.Replace( text, re, String.Empty );
		}

		#region IsWhiteSpace

		internal static bool IsWhiteSpace( string text )
		{
			return IsWhiteSpace( text, 0, text.Length );
		}

		internal static bool IsWhiteSpace( string text, int index, int length )
		{
			// With length 0 the loop does not run and the result is true, so an empty range counts
			// as whitespace.
			int end = index + length - 1;
			for ( int i = index; i <= end; i++ )
			{
				if ( !IsWhiteSpace( text, i ) )
					return false;
			}

			return true;
		}

		internal static bool EndsWithSpace( string text )
		{
			return ( null != text && text.Length > 0 && IsWhiteSpace( text, text.Length - 1 ) );
		}

		internal static bool BeginsWithSpace( string text )
		{
			return ( null != text && text.Length > 0 && IsWhiteSpace( text, 0 ) );
		}

		internal static bool IsWhiteSpace( string text, int index )
		{
			return IsWhiteSpace( text[index] );
		}

		internal static bool IsWhiteSpace( char c )
		{
			return Char.IsWhiteSpace( c );
		}

		#endregion IsWhiteSpace

		#region EscapeAttributeValue

		/// <summary>
		/// Escape the attribute value
		/// </summary>
		/// <param name="attributeValue">Input value</param>
		/// <returns>Escaped output</returns>
		internal static string EscapeAttributeValue( string attributeValue )
		{
			return attributeValue;
		}

		#endregion //EscapeAttributeValue

		#region EscapeAttributeName

		/// <summary>
		/// Escape attribute value
		/// </summary>
		/// <param name="attributeName">Attribute name</param>
		/// <returns>Escaped output</returns>
		internal static string EscapeAttributeName( string attributeName )
		{
			// Do nothing
			return attributeName;
		}

		#endregion //EscapeAttributeName
		
		#region AppendAttribute

		/// <summary>
		/// Append the attribute
		/// </summary>
		/// <param name="sb">StringBuilder to append the attribute to</param>
		/// <param name="atttributeName">Attribute name to append</param>
		/// <param name="attributeValue">Attribute value to append</param>
		internal static void AppendAttribute( StringBuilder sb, string attributeName, string attributeValue )
		{
			Parser.AppendAttribute( sb, attributeName, attributeValue, true );
		}

		/// <summary>
		/// Append the attribute
		/// </summary>
		/// <param name="allowEmptyValue">Append it even if it is empty</param>
		/// <param name="sb">StringBuilder to append the attribute to</param>
		/// <param name="atttributeName">Attribute name to append</param>
		/// <param name="attributeValue">Attribute value to append</param>
		internal static void AppendAttribute( bool allowEmptyValue, StringBuilder sb, string attributeName, string attributeValue )
		{
			Parser.AppendAttribute( allowEmptyValue, sb, attributeName, attributeValue, true );
		}

		/// <summary>
		/// Append the attribute
		/// </summary>
		/// <param name="sb">StringBuilder to append the attribute to</param>
		/// <param name="atttributeName">Attribute name to append</param>
		/// <param name="attributeValue">Attribute value to append</param>
		/// <param name="prependSpace">Indicates whether to prepend space</param>
		internal static void AppendAttribute( StringBuilder sb, string attributeName, string attributeValue, bool prependSpace )
		{
			Parser.AppendAttribute( false, sb, attributeName, attributeValue, prependSpace );
		}

		/// <summary>
		/// Append the attribute
		/// </summary>
		/// <param name="allowEmptyValue">Append it even if it is empty</param>
		/// <param name="sb">StringBuilder to append the attribute to</param>
		/// <param name="atttributeName">Attribute name to append</param>
		/// <param name="attributeValue">Attribute value to append</param>
		/// <param name="prependSpace">Indicates whether to prepend space</param>
		internal static void AppendAttribute( bool allowEmptyValue, StringBuilder sb, string attributeName, string attributeValue, bool prependSpace )
		{
			// An empty or null name always appends nothing. An empty value is appended as name=""
			// only when allowEmptyValue is set. For example, (sb, "href", "x") appends `
			// href="x"`.
			if ( ( null == attributeValue || attributeValue.Length <= 0 ) && !allowEmptyValue
				 || null == attributeName || attributeName.Length <= 0 )
				return;

			if ( prependSpace )
				sb.Append( ' ' );

			sb.Append( Parser.EscapeAttributeName( attributeName ) );
			sb.Append( '=' );
			sb.Append( DOUBLE_QUOTE );
			// EscapeAttributeValue returns the value unchanged, so the value is written between
			// the quotes exactly as given.
			sb.Append( Parser.EscapeAttributeValue( attributeValue ) );
			sb.Append( DOUBLE_QUOTE );
		}

		#endregion //AppendAttribute

		#region AppendStyleAttribute

		/// <summary>
		/// Append the style attribute
		/// </summary>
		/// <param name="sb">StringBuilder to append the attribute to</param>
		/// <param name="atttributeName">Style name to append</param>
		/// <param name="attributeValue">Style value to append</param>
		internal static void AppendStyleAttribute( StringBuilder sb, string name, string value )
		{
			if ( null != name && name.Length > 0
				 && null != value && value.Length > 0 )
			{
				// Builds CSS-style pairs. Two calls give "color:red; font-size:10pt;", with a
				// space added only after an existing ';'. A null or empty name or value appends
				// nothing.
				int len = sb.Length;

				// Add space if the last charactor is a ;
				if ( len > 0 && ';' == sb[len - 1] )
					sb.Append( ' ' );

				sb.Append(name).Append(':').Append(value);
				sb.Append(';');
			}
		}

		/// <summary>
		/// Append the style attribute
		/// </summary>
		/// <param name="sb">StringBuilder to append the attribute to</param>
		/// <param name="atttributeName">Style name to append</param>
		/// <param name="attributeValue">Color value to append</param>
		internal static void AppendStyleAttribute( StringBuilder sb, string name, Color color )
		{
			string value = NodeFont.ConvertToString( color );
			AppendStyleAttribute( sb, name, value );
		}
		
		#endregion //AppendStyleAttribute

		#region StringEquals

		/// <summary>
		/// Return whether the 2 strings are identical
		/// </summary>
		/// <param name="aa">String 1</param>
		/// <param name="bb">String 2</param>
		/// <returns>Return whether the 2 strings are identical</returns>
		internal static bool StringEquals( string aa, string bb )
		{
			return StringEquals( aa, bb, false );
		}

		/// <summary>
		/// Return whether the 2 strings are identical
		/// </summary>
		/// <param name="aa">String 1</param>
		/// <param name="bb">String 2</param>
		/// <param name="caseInsensitive">Indicates whether to do the comparison in a case insensitive way</param>
		/// <returns>Return whether the 2 strings are identical</returns>
		internal static bool StringEquals( string aa, string bb, bool caseInsensitive )
		{
			// We want to use the current culture here since we compare strings
			// often times that are yielded from the user interface.
			return String.Compare( aa, bb, caseInsensitive, CultureInfo.CurrentCulture )  == 0;
		}

		#endregion //StringEquals

		#region Substring
		
		/// <summary>
		/// Create a substring.
		/// The whole string will be returned if it is the whole string.
		/// </summary>
		/// <param name="str">Original string</param>
		/// <param name="startIndex">Start index</param>
		/// <returns>Substring</returns>
		internal static string Substring( string str, int startIndex )
		{
			// Returns the same instance when nothing would be cut, avoiding a copy.
			if ( startIndex == 0 )
				return str;

			return str.Substring( startIndex );
		}
		
		/// <summary>
		/// Create a substring.
		/// The whole string will be returned if it is the whole string.
		/// </summary>
		/// <param name="str">Original string</param>
		/// <param name="startIndex">Start index</param>
		/// <param name="length">The length of the substring</param>
		/// <returns>Substring</returns>
		internal static string Substring( string str, int startIndex, int length )
		{
			if ( startIndex == 0 && length == str.Length )
				return str;

			return str.Substring( startIndex, length );
		}
		
		/// <summary>
		/// Create a substring.
		/// No exception will be thrown in any case.
		/// If startIndex is negative, it resets to 0.
		/// If startIndex is too large, starting from the end of the string, empty string will be returned.
		/// If length is negative or 0, empty string will be returned.
		/// If length is too large, the whole string from the start index will be returned.
		/// </summary>
		/// <param name="str">Original string</param>
		/// <param name="startIndex">The start index</param>
		/// <param name="length">The length of the substring</param>
		/// <returns></returns>
		internal static string SafeSubstring( string str, int startIndex, int length )
		{
			if ( startIndex < 0 )
				startIndex = 0;

			if ( startIndex >= str.Length )
				return String.Empty;

			if ( length <= 0 )
				return String.Empty;

			// Clamps the length to what remains. For example, ("hello", 3, 10) gives "lo", and
			// ("hello", -2, 2) gives "he".
			if ( startIndex + length - 1 >= str.Length )
				length = str.Length - startIndex;

			if ( length <= 0 )
				return String.Empty;

			return Substring( str, startIndex, length );
		}
		
		#endregion //Substring

		#region TrimQuotes

		/// <summary>
		/// Trim the quotes on both sides
		/// </summary>
		/// <param name="str">Original string to trim</param>
		/// <returns>Trimmed string</returns>
		internal static string TrimQuotes( string str )
		{
			if ( str.Length >= 2 )
			{
				char ch0 = str[0];
				char ch1 = str[str.Length - 1];
				// Only a matching pair is removed, and only one layer. "'a'" gives "a", "'a\"" is
				// unchanged, and "\"\"" gives "".
				if ( ( '\'' == ch0 && '\'' == ch1 )
					|| ( '"' == ch0 && '"' == ch1 ) )
				{
					str = str.Substring( 1, str.Length - 2 );
				}
			}

			return str;
		}
		
		#endregion //TrimQuotes

		#region ParseInt

		/// <summary>
		/// Parse the string to an integer
		/// </summary>
		/// <param name="str">Value string</param>
		/// <returns>Integer value</returns>
		internal static int ParseInt( string str )
		{
			// NumberStyles.Number accepts sign, surrounding whitespace, thousands separators and a
			// decimal point in invariant form. "1,000" parses to 1000, "1.0" to 1, while "1.5"
			// throws because of its nonzero fraction.
			return int.Parse( str, NumberStyles.Number, NumberFormatInfo.InvariantInfo );
		}

		/// <summary>
		/// Parse the string to an integer
		/// </summary>
		/// <param name="str">Value string</param>
		/// <param name="defVal">Default value</param>
		/// <returns>Integer value</returns>
		internal static int ParseInt( string str, int defVal )
		{
			// Any parse failure (format, overflow) is swallowed, and defVal is returned. Null or
			// empty input also gives defVal.
			try
			{
				if ( null != str && str.Length > 0 )
					return ParseInt( str );
			}
			catch
			{
			}

			return defVal;
		}
		
		#endregion //ParseInt

		#region ParseFloat
		/// <summary>
		/// Parse the string to a float
		/// </summary>
		/// <param name="str">Value string</param>
		/// <returns>Float value</returns>
		internal static float ParseFloat( string str )
		{
			return float.Parse( str, NumberStyles.Number, NumberFormatInfo.InvariantInfo );
		}
		#endregion //ParseFloat

		#region ParseEnumHelper
		/// <summary>
		/// Parse the string as an enum value
		/// </summary>
		/// <param name="enumType">Type of the enum</param>
		/// <param name="val">String representation of the enum value</param>
		/// <param name="defVal">Default value</param>
		/// <returns>Object representation of the enum value</returns>
		internal static object ParseEnumHelper( Type enumType, string val, object defVal )
		{
			try
			{
				// Names are matched case-insensitively. Unknown names and bad input give defVal
				// and do not throw.
				if ( null != val && val.Length > 0 )
					return Enum.Parse( enumType, val, true );
			}
			catch
			{
			}

			return defVal;
		}
		#endregion //ParseEnumHelper

		#region SplitString

		/// <summary>
		/// Split the string by the separator
		/// </summary>
		/// <param name="text">Input string</param>
		/// <param name="splitBy">Separator string</param>
		/// <returns>string[]</returns>
		internal static string[] SplitString( string text, string splitBy )
		{
			List<string> l = null;
			int scanIndex = 0;
			int curIndex;
			// The separators are kept as items of their own. ("a,b", ",") gives ["a", ",", "b"],
			// and (",,", ",") gives [",", ","], with no empty items between them.
			while ( -1 != ( curIndex = text.IndexOf( splitBy, scanIndex ) ) )
			{
				if ( null == l )
					l = new List<string>();

				if ( scanIndex < curIndex )
					l.Add( text.Substring( scanIndex, curIndex - scanIndex ) );

				// Add the split string as an item too
				l.Add( splitBy );

				// Next start
				scanIndex = curIndex + splitBy.Length;
			}

			// Process the leftover
			if ( null != l )
			{
				curIndex = text.Length;
				if ( scanIndex < curIndex )
					l.Add( text.Substring( scanIndex, curIndex - scanIndex ) );
			}

			// The result is null, not an empty array, when the separator never occurs.
			if ( null != l && l.Count > 0 )
				return l.ToArray();

			return null;
		}

		/// <summary>
		/// Split text to white space separated parts
		/// </summary>
		/// <param name="str">Text string</param>
		/// <returns>An array of parts</returns>
		internal static string[] SplitString( string str )
		{
			if ( null == str || str.Length <= 0 )
				return null;

			List<string> l = new List<string>( 4 );

			int start = 0;
			// Whitespace runs are dropped and only the words are returned. " a  b " gives ["a",
			// "b"], and an all-whitespace string gives null.
			bool prevWs = IsWhiteSpace( str, 0 );
			for ( int i = 0; i < str.Length; i++ )
			{
				if ( IsWhiteSpace( str, i ) )
				{
					if ( !prevWs )
					{
						l.Add( str.Substring( start, i - start ) );
						start = i;
						prevWs = true;
					}
				}
				else
				{
					if ( prevWs )
					{
						start = i;
						prevWs = false;
					}
				}
			}

			// Adds the last word when the string does not end in whitespace.
			if ( !prevWs )
				l.Add( str.Substring( start, str.Length - start ) );

			if ( l.Count > 0 )
				return l.ToArray();

			return null;
		}
		
		#endregion //SplitString

		#region TrimStringHelper

		/// <summary>
		/// Returns the middle part, with the cut-off edges in the out values (null when nothing was
		/// cut). "  ab " gives "ab", left "  ", right " ". An all-whitespace or empty text returns
		/// null, with the whole text as the left portion.
		/// </summary>
		internal static string TrimStringHelper( string text, out string leftTrimmedOffPortion, out string rightTrimmedOffPortion )
		{
			leftTrimmedOffPortion = rightTrimmedOffPortion = null;
			int left = 0;
			int right = text.Length - 1;
			for ( ; left < text.Length && IsWhiteSpace( text, left ); left++ ) ;
			if ( left == text.Length )
			{
				leftTrimmedOffPortion = text;
				return null;
			}
			for ( ; right > left && IsWhiteSpace( text, right ); right-- ) ;

			bool specialPortionsExist = false;
			if ( left > 0 )
			{
				leftTrimmedOffPortion = text.Substring( 0, left );
				specialPortionsExist = true;
			}
			if ( 1 + right < text.Length )
			{
				rightTrimmedOffPortion = text.Substring( 1 + right );
				specialPortionsExist = true;
			}

			// An already trimmed string is returned as the same instance.
			if ( !specialPortionsExist )
				return text;

			return text.Substring( left, 1 + right - left );
		}

		#endregion //TrimStringHelper

		#region ContainsSpaces

		/// <summary>
		/// Return any spaces exist
		/// </summary>
		/// <param name="text">Text to test</param>
		/// <returns>Returns whether the text contains any white space</returns>
		internal static bool ContainsSpaces( string text )
		{
			for ( int i = 0; i < text.Length; i++ )
			{
				if ( IsWhiteSpace( text, i ) )
					return true;
			}

			return false;
		}

		#endregion //ContainsSpaces

		#region ContainsMultipleConsecutiveSpaces

		/// <summary>
		/// Return any multiple consecutive spaces exist
		/// </summary>
		/// <param name="text">Text to test</param>
		/// <returns>Returns whether the text contains consecutive white spaces</returns>
		internal static bool ContainsMultipleConsecutiveSpaces( string text )
		{
			bool prevSpace = false;
			for ( int i = 0; i < text.Length; i++ )
			{
				if ( IsWhiteSpace( text, i ) )
				{
					if ( prevSpace )
						return true;

					prevSpace = true;
				}
				else
				{
					prevSpace = false;
				}
			}

			return false;
		}

		#endregion //ContainsMultipleConsecutiveSpaces

		#region SplitAtMultipleConsecutiveSpaces

		/// <summary>
		/// Returns null when the text has no run of two or more whitespace characters.
		/// </summary>
		internal static string[] SplitAtMultipleConsecutiveSpaces( string text )
		{
			List<string> list;
			SplitAtMultipleConsecutiveSpaces( text, out list );
			if ( null == list )
				return null;
			return list.ToArray();
		}
		/// <summary>
		/// Splits only at runs of two or more whitespace characters, each run kept as its own item,
		/// while single spaces stay inside the words. "a  b c" gives ["a", "  ", "b c"]. A run at
		/// the very end is not split off, because it is only closed by a following non-space.
		/// </summary>
		internal static void SplitAtMultipleConsecutiveSpaces( string text, out List<string> list )
		{
			int start = 0;
			int spaceStart = -1;
			list = null;

			for ( int i = 0; i < text.Length; i++ )
			{
				bool curSpace = IsWhiteSpace( text, i );
				if ( curSpace )
				{
					if ( spaceStart < 0 )
						spaceStart = i;
				}
				else
				{
					if ( spaceStart >= 0 )
					{
						// A single whitespace character is not a split point.
						if ( i - spaceStart > 1 )
						{
							if ( null == list )
								list = new List<string>();

							if ( start < spaceStart )
								list.Add( text.Substring( start, spaceStart - start ) );

							list.Add( text.Substring( spaceStart, i - spaceStart ) );

							start = i;
						}

						spaceStart = -1;
					}
				}
			}

			// The tail after the last split, including any trailing whitespace, is always the last
			// item.
			if ( null != list )
				list.Add( text.Substring( start ) );
		}

		#endregion //SplitAtMultipleConsecutiveSpaces

		#region ToString

		/// <summary>
		/// Convert the enum to a string
		/// </summary>
		/// <param name="val">Enum value</param>
		/// <returns>String representation of the input value</returns>
		internal static string ToString( Enum val )
		{
			return val.ToString();
		}

		#endregion //ToString

		#region EncodeImage

		/// <summary>
		/// Encode the image to a string
		/// </summary>
		/// <param name="img">Image to encode</param>
		/// <returns>Encoded string</returns>
		internal static string EncodeImage( Image img )
		{
			return StyleUtilities.ValueToXmlString( img );
		}

		#endregion //EncodeImage

		#region DecodeImage

		/// <summary>
		/// Decode the string to an image
		/// </summary>
		/// <param name="data">Encoded image string</param>
		/// <returns>Image</returns>
		internal static Image DecodeImage( string data )
		{
			return StyleUtilities.ParseImage( data ) as Image;
		}

		#endregion //DecodeImage

		#region AreColorsSame

		/// <summary>
		/// Retrn whether the 2 colors are the same
		/// </summary>
		/// <param name="c1">First color value</param>
		/// <param name="c2">Second color value</param>
		/// <returns>Indicates whether the 2 colors are the same</returns>
		internal static bool AreColorsSame( Color c1, Color c2 )
		{
			return ( c1 == c2 );
		}

		#endregion //AreColorsSame

		#region IsNullOrEmpty

		/// <summary>
		/// Retrn whether the string is null or empty
		/// </summary>
		/// <param name="str">String to test</param>
		/// <returns>Return whether the string is null or empty</returns>
		internal static bool IsNullOrEmpty( string str )
		{
			return null == str || 0 == str.Length;
		}

		#endregion //IsNullOrEmpty

		#region Join

		/// <summary>
		/// Join 2 strings
		/// </summary>
		/// <param name="s1">First string to join</param>
		/// <param name="s2">Second string to join</param>
		/// <returns>Joined string</returns>
		internal static string Join( string s1, string s2 )
		{
			// The result is never null; two nulls give an empty string.
			if ( null != s1 )
			{
				if ( null != s2 )
					return s1 + s2;

				return s1;
			}
			else
			{
				if ( null != s2 )
					return s2;

				return String.Empty;
			}
		}

		#endregion //Join

		#region ToString

		/// <summary>
		/// Convert the string from an object. Returns empty if it is null.
		/// </summary>
		/// <param name="o">Object to convert to string</param>
		/// <returns>String</returns>
		internal static string ToString( object o )
		{
			// A null object, or a ToString that returns null, both give an empty string.
			string ret = ( null != o ) ? o.ToString() : null;
			if ( null == ret )
				return String.Empty;

			return ret;
		}

		#endregion //ToString

		#region ToLower

		/// <summary>
		/// Lower the case of the string
		/// </summary>
		/// <param name="str">Input string</param>
		/// <returns>Output lower cased string</returns>
		internal static string ToLower( string str )
		{
			// Uses the invariant culture, so tag and keyword matching does not depend on the
			// user's locale.
			return str.ToLower( CultureInfo );
		}
		
		/// <summary>
		/// Lower the case of the strings
		/// </summary>
		/// <param name="arr">Input strings</param>
		/// <returns>Output lower cased copy of input strings</returns>
		internal static string[] ToLower( string[] arr )
		{
			string[] tmp = new string[ arr.Length ];
			for ( int i = 0; i < arr.Length; i++ )
				tmp[i] = ToLower( arr[i] );
			return tmp;
		}
		
		#endregion //ToLower

		/// <summary>
		/// Index of the "nbsp" name in Entities; it must change if the table is reordered.
		/// </summary>
		private static int NBSP_INDEX = 2;

		/// <summary>
		/// Index of the "edsp" name in Entities; it must change if the table is reordered.
		/// </summary>
		private static int EBSP_INDEX = 4;

		/// <summary>
		/// Names sit at even indexes and their values at the next odd index; NBSP_INDEX and
		/// EBSP_INDEX point at the "nbsp" and "edsp" names, so reordering entries breaks the skip
		/// logic. "amp" must stay first: EscapeText then replaces "&amp;" before the later entries
		/// add "&amp;" prefixes, so "&lt;" becomes "&amp;lt;" and not "&amp;amp;lt;".
		/// </summary>
		internal static readonly string[] Entities = new string[] { "amp", "&", "nbsp", " ", "edsp", " ", "lt", "<", "gt", ">", "quot", "\"" };
	}
}
