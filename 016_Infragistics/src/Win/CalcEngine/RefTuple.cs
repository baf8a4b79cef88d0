using System;
using System.Globalization;
using System.Text;
using Infragistics.Shared;

namespace Infragistics.Win.CalcEngine
{
	#region RefTuple Class

	/// <summary>
	/// One element of a parsed reference: a name with an optional scope in parentheses.
	/// </summary>
	/// <remarks>
	/// <p class="body">The forms are: <b>..</b> (the parent), <b>.</b> (this element), <b>Name</b>
	/// (any element of that name), <b>Name(*)</b> (all of them), <b>Name()</b> (the summary value),
	/// <b>Name(3)</b> (an absolute index), <b>Name(+1)</b> or <b>Name(-1)</b> (an index relative to the
	/// current one) and <b>Name(text)</b> (an element identified by text, which may be a list of
	/// name=value pairs). Special characters in a name are escaped with '\'.</p>
	/// <seealso cref="RefParser"/>
	/// </remarks>
	public class RefTuple
	{
		#region Nested Types

		/// <summary>
		/// The kind of element a tuple names.
		/// </summary>
		public enum RefType
		{
			/// <summary>A named element.</summary>
			Identifier,
			/// <summary>The parent element ("..").</summary>
			Parent,
			/// <summary>This element (".").</summary>
			ExplicitThis,
		}

		/// <summary>
		/// The scope of a tuple, that is, which of the named elements it addresses.
		/// </summary>
		public enum RefScope
		{
			/// <summary>No scope is set.</summary>
			None,
			/// <summary>The element of that name; no scope was given.</summary>
			Any,
			/// <summary>All elements of that name ("(*)").</summary>
			All,
			/// <summary>The element at an absolute index.</summary>
			Index,
			/// <summary>The element at an index relative to the current one.</summary>
			RelativeIndex,
			/// <summary>The element identified by text.</summary>
			Identifier,
			/// <summary>The summary value ("()").</summary>
			SummaryValue,
			/// <summary>The rows of a chapter.</summary>
			Chapter,
		}

		#endregion // Nested Types

		#region Private Data

		private const string ParentString = "..";
		private const string ExplicitThisString = ".";
		private const string AllString = "*";

		private RefType type;
		private RefScope scope;
		private string name;
		private int scopeIndex;
		private string scopeID;
		private bool maintainCase;
		private bool last;
		private bool nextToLast;
		private bool marked;

		#endregion // Private Data

		#region Constructors

		/// <summary>
		/// Creates an identifier tuple with no scope.
		/// </summary>
		/// <param name="name">The name, not escaped.</param>
		public RefTuple( string name )
		{
			this.type = RefType.Identifier;
			this.scope = RefScope.Any;
			this.name = name;
		}

		/// <summary>
		/// Parses a tuple from its text.
		/// </summary>
		/// <param name="tuple">The text of the tuple, with its escapes.</param>
		/// <param name="maintainCase">True if the name is compared with case.</param>
		/// <exception cref="UltraCalcException">The text is not a valid tuple.</exception>
		public RefTuple( string tuple, bool maintainCase )
		{
			if ( tuple == null )
				throw new UltraCalcException( SR.GetString( "Error_RT_NullRefName" ) );

			this.maintainCase = maintainCase;

			string nameText = tuple;
			string scopeText = null;
			int beginScope = RefTuple.IndexOfUnescaped( tuple, RefParser.RefBeginScope );

			if ( beginScope >= 0 )
			{
				if ( tuple[tuple.Length - 1] != RefParser.RefEndScope )
					throw new UltraCalcException( SR.GetString( "Error_RP_MissingCloseParenthesis", tuple ) );

				nameText = tuple.Substring( 0, beginScope );
				scopeText = tuple.Substring( beginScope + 1, tuple.Length - beginScope - 2 ).Trim();
			}

			if ( nameText == ParentString )
				this.type = RefType.Parent;
			else if ( nameText == ExplicitThisString )
				this.type = RefType.ExplicitThis;
			else
				this.type = RefType.Identifier;

			this.name = RefParser.UnEscapeString( nameText );

			if ( scopeText == null )
				this.scope = RefScope.Any;
			else
				this.ParseScope( scopeText, tuple );
		}

		/// <summary>
		/// Copies a tuple. The copy is not marked and holds no position (last, next to last).
		/// </summary>
		/// <param name="source">The tuple to copy.</param>
		public RefTuple( RefTuple source )
		{
			this.type = source.type;
			this.scope = source.scope;
			this.name = source.name;
			this.scopeIndex = source.scopeIndex;
			this.scopeID = source.scopeID;
			this.maintainCase = source.maintainCase;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the kind of element the tuple names.
		/// </summary>
		public RefType Type
		{
			get { return this.type; }
		}

		/// <summary>
		/// Gets or sets the scope of the tuple.
		/// </summary>
		public RefScope Scope
		{
			get { return this.scope; }
			set { this.scope = value; }
		}

		/// <summary>
		/// Returns the name of the tuple, without escapes.
		/// </summary>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// Gets or sets the index of an <see cref="RefScope.Index"/> or <see cref="RefScope.RelativeIndex"/> scope.
		/// </summary>
		public int ScopeIndex
		{
			get { return this.scopeIndex; }
			set { this.scopeIndex = value; }
		}

		/// <summary>
		/// Returns the text of an <see cref="RefScope.Identifier"/> scope, with its escapes and quotes.
		/// </summary>
		public string ScopeID
		{
			get { return this.scopeID; }
		}

		/// <summary>
		/// Gets or sets whether this is the last tuple of its reference.
		/// </summary>
		public bool Last
		{
			get { return this.last; }
			set { this.last = value; }
		}

		/// <summary>
		/// Gets or sets whether this is the next to last tuple of its reference.
		/// </summary>
		public bool NextToLast
		{
			get { return this.nextToLast; }
			set { this.nextToLast = value; }
		}

		/// <summary>
		/// Gets or sets whether the tuple was marked by <see cref="RefParser.MarkRelativeIndices"/>.
		/// </summary>
		public bool Marked
		{
			get { return this.marked; }
			set { this.marked = value; }
		}

		private bool IsNumericScope
		{
			get { return this.scope == RefScope.Index || this.scope == RefScope.RelativeIndex; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Returns true if both tuples are of the same kind and, for identifiers, have the same name.
		/// Names are compared without case unless either tuple maintains case.
		/// </summary>
		public bool IsSameIdentifier( RefTuple tuple )
		{
			if ( this.type != tuple.type )
				return false;

			if ( this.type != RefType.Identifier )
				return true;

			return RefParser.AreStringsEqual( this.name, tuple.name, !( this.maintainCase || tuple.maintainCase ) );
		}

		/// <summary>
		/// Returns true if both tuples name the same identifier with the same scope.
		/// </summary>
		public bool IsSameTuple( RefTuple tuple )
		{
			if ( !this.IsSameIdentifier( tuple ) || this.scope != tuple.scope )
				return false;

			if ( this.IsNumericScope )
				return this.scopeIndex == tuple.scopeIndex;

			if ( this.scope == RefScope.Identifier )
				return RefParser.AreStringsEqual( this.scopeID, tuple.scopeID, true );

			return true;
		}

		/// <summary>
		/// Returns true if the index of this tuple is at most that of the specified tuple. When either
		/// scope is not an index the two are not ordered, and true is returned.
		/// </summary>
		public bool IsNumericScopeLTE( RefTuple tuple )
		{
			if ( !this.IsNumericScope || !tuple.IsNumericScope )
				return true;

			return this.scopeIndex <= tuple.scopeIndex;
		}

		/// <summary>
		/// Returns true if the index of this tuple is at least that of the specified tuple. When either
		/// scope is not an index the two are not ordered, and true is returned.
		/// </summary>
		public bool IsNumericScopeGTE( RefTuple tuple )
		{
			if ( !this.IsNumericScope || !tuple.IsNumericScope )
				return true;

			return this.scopeIndex >= tuple.scopeIndex;
		}

		/// <summary>
		/// Returns true if every element the specified tuple addresses is also addressed by this one:
		/// a tuple with no scope or the All scope contains every tuple of the same name, any other
		/// contains only the same tuple.
		/// </summary>
		public bool Contains( RefTuple tuple )
		{
			if ( !this.IsSameIdentifier( tuple ) )
				return false;

			if ( this.scope == RefScope.All || this.scope == RefScope.Any )
				return true;

			return this.IsSameTuple( tuple );
		}

		/// <summary>
		/// Returns true if this tuple addresses a subset of what the specified tuple addresses.
		/// </summary>
		public bool IsSubset( RefTuple tuple )
		{
			return tuple.Contains( this );
		}

		/// <summary>
		/// Moves an index scope on to the next index.
		/// </summary>
		/// <returns>False if the scope is not an index.</returns>
		public bool IncrementScope()
		{
			if ( !this.IsNumericScope )
				return false;

			this.scopeIndex++;
			return true;
		}

		/// <summary>
		/// Appends the text of the tuple, in the form it is parsed from.
		/// </summary>
		public void ToString( StringBuilder sb )
		{
			switch ( this.type )
			{
				case RefType.Parent:
					sb.Append( ParentString );
					break;
				case RefType.ExplicitThis:
					sb.Append( ExplicitThisString );
					break;
				default:
					sb.Append( RefParser.EscapeString( this.name, false ) );
					break;
			}

			switch ( this.scope )
			{
				case RefScope.All:
					sb.Append( RefParser.RefBeginScope ).Append( AllString ).Append( RefParser.RefEndScope );
					break;
				case RefScope.SummaryValue:
					sb.Append( RefParser.RefBeginScope ).Append( RefParser.RefEndScope );
					break;
				case RefScope.Index:
					sb.Append( RefParser.RefBeginScope ).Append( this.scopeIndex.ToString( CultureInfo.InvariantCulture ) ).Append( RefParser.RefEndScope );
					break;
				case RefScope.RelativeIndex:
					sb.Append( RefParser.RefBeginScope );
					if ( this.scopeIndex >= 0 )
						sb.Append( '+' );
					sb.Append( this.scopeIndex.ToString( CultureInfo.InvariantCulture ) ).Append( RefParser.RefEndScope );
					break;
				case RefScope.Identifier:
					sb.Append( RefParser.RefBeginScope ).Append( this.scopeID ).Append( RefParser.RefEndScope );
					break;
			}
		}

		/// <summary>
		/// Returns the text of the tuple, in the form it is parsed from.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			this.ToString( sb );
			return sb.ToString();
		}

		private void ParseScope( string scopeText, string tuple )
		{
			int index;

			if ( scopeText.Length == 0 )
				this.scope = RefScope.SummaryValue;
			else if ( scopeText == AllString )
				this.scope = RefScope.All;
			else if ( int.TryParse( scopeText, NumberStyles.None, CultureInfo.InvariantCulture, out index ) )
			{
				this.scope = RefScope.Index;
				this.scopeIndex = index;
			}
			else if ( ( scopeText[0] == '+' || scopeText[0] == '-' ) &&
				int.TryParse( scopeText, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out index ) )
			{
				this.scope = RefScope.RelativeIndex;
				this.scopeIndex = index;
			}
			else
			{
				RefParser.NameValuePair[] pairs;
				string value;
				string error = RefParser.ParseScopeHelper( scopeText, out pairs, out value );

				if ( error != null )
					throw new UltraCalcException( error );

				this.scope = RefScope.Identifier;
				this.scopeID = scopeText;
			}
		}

		// Index of the first occurrence of c that is not escaped, or -1.
		private static int IndexOfUnescaped( string text, char c )
		{
			for ( int i = 0; i < text.Length; i++ )
			{
				if ( text[i] == RefParser.EscapeCharacter )
					i++;
				else if ( text[i] == c )
					return i;
			}

			return -1;
		}

		#endregion // Methods
	}

	#endregion // RefTuple Class
}
