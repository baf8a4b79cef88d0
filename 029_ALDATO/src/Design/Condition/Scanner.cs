using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ALDATO.Design.Condition
{
	/// <summary>
	/// Scanner for condition expressions, in infix form for the parser and in postfix form for
	/// ConditionConverter.MakeInfix, which scans token by token.
	///
	/// The tokens are:
	///
	/// LOGIC_AND &amp;&amp;, LOGIC_OR ||, NOT_OP !, COMP_OP == != &lt;= &gt;= &lt; &gt;, ADD_OP + -, MULT_OP * /
	/// DOT, PAREN_O, PAREN_C: . ( )
	/// PROPERTY: a name right after a dot
	/// FUNCTION: abs sqrt sin cos tan asin acos atan exp ln log
	/// NUMBER: digits with an optional sign, decimal point and exponent
	/// NAME: a letter or '_' followed by word characters, or any text in double quotes with \\
	///    and \" as escapes (ParseNode.Name.Quote writes names that way)
	/// [Skip] WS
	/// </summary>
	public class Scanner
	{
		public string Input;
		public int StartPos = 0;
		public int EndPos = 0;

		/// <summary>
		/// Tokens of the skip list that Scan passed over since Init.
		/// </summary>
		public List<Token> Skipped;

		private Dictionary<TokenType, Regex> patterns;
		private List<TokenType> tokens;
		private List<TokenType> skipList;

		public Scanner()
		{
			patterns = new Dictionary<TokenType, Regex>();
			tokens = new List<TokenType>();
			skipList = new List<TokenType>();

			// Patterns are added in the order of TokenType, which decides between matches of equal
			// length: a function name is a FUNCTION, not a NAME, and a name after a dot is a PROPERTY.
			AddPattern(TokenType.LOGIC_AND, @"&&");
			AddPattern(TokenType.LOGIC_OR, @"\|\|");
			AddPattern(TokenType.NOT_OP, @"!");
			AddPattern(TokenType.COMP_OP, @"==|!=|<=|>=|<|>");
			AddPattern(TokenType.ADD_OP, @"\+|-");
			AddPattern(TokenType.MULT_OP, @"\*|/");
			AddPattern(TokenType.DOT, @"\.");
			AddPattern(TokenType.PROPERTY, @"(?<=\.\s*)[a-zA-Z_]\w*");
			AddPattern(TokenType.FUNCTION, @"abs|sqrt|sin|cos|tan|asin|acos|atan|exp|ln|log");
			AddPattern(TokenType.PAREN_O, @"\(");
			AddPattern(TokenType.PAREN_C, @"\)");
			AddPattern(TokenType.NUMBER, @"[+-]?(?:\d+(?:\.\d*)?|\.\d+)(?:[eE][+-]?\d+)?");
			AddPattern(TokenType.NAME, @"""(?:\\.|[^""\\])*""|[a-zA-Z_]\w*");
			AddPattern(TokenType.WS, @"\s+");

			skipList.Add(TokenType.WS);
		}

		private void AddPattern(TokenType type, string pattern)
		{
			// \G anchors each match at the position the scanner has reached.
			patterns.Add(type, new Regex(@"\G(?:" + pattern + ")", RegexOptions.Compiled));
			tokens.Add(type);
		}

		public void Init(string input)
		{
			this.Input = input;
			StartPos = 0;
			EndPos = 0;
			Skipped = new List<Token>();
		}

		/// <summary>
		/// A token of a rule, starting as an empty range at the current position. The parser widens
		/// it to the tokens of the rule.
		/// </summary>
		public Token GetToken(TokenType type)
		{
			Token t = new Token(this.StartPos, this.EndPos);
			t.Type = type;
			return t;
		}

		/// <summary>
		/// Reads the next token and moves past it, also when it is none of the expected ones.
		/// </summary>
		public Token Scan(params TokenType[] expectedtokens)
		{
			List<Token> skipped;
			Token tok = Next(expectedtokens, out skipped);
			Skipped.AddRange(skipped);
			StartPos = tok.EndPos;
			EndPos = tok.EndPos;
			return tok;
		}

		/// <summary>
		/// Returns the next token without moving past it.
		/// </summary>
		public Token LookAhead(params TokenType[] expectedtokens)
		{
			List<Token> skipped;
			return Next(expectedtokens, out skipped);
		}

		/// <summary>
		/// Skips the skip tokens, then takes the longest match of the expected tokens (of all tokens
		/// when none are given). When none of them matches, the longest match of any token is
		/// returned, or a single undetermined character, so the parser can report what it found.
		/// </summary>
		private Token Next(TokenType[] expectedtokens, out List<Token> skipped)
		{
			skipped = new List<Token>();
			int pos = EndPos;
			Token tok;
			do
			{
				tok = Match(pos, skipList);
				if (tok != null)
				{
					skipped.Add(tok);
					pos = tok.EndPos;
				}
			}
			while (tok != null);

			if (pos >= Input.Length)
			{
				tok = new Token(Input.Length, Input.Length);
				tok.Type = TokenType.EOF;
				return tok;
			}

			tok = Match(pos, expectedtokens.Length == 0 ? tokens : new List<TokenType>(expectedtokens));
			if (tok == null)
			{
				tok = Match(pos, tokens);
			}
			if (tok == null)
			{
				tok = new Token(pos, pos + 1);
				tok.Text = Input.Substring(pos, 1);
			}
			return tok;
		}

		private Token Match(int pos, List<TokenType> scantokens)
		{
			Token tok = null;
			foreach (TokenType type in tokens)
			{
				if (!scantokens.Contains(type) || (scantokens != skipList && skipList.Contains(type)))
				{
					continue;
				}
				Match m = patterns[type].Match(Input, pos);
				// Only a longer match replaces an earlier one, so ties go to the first token kind.
				if (m.Success && m.Length > 0 && (tok == null || m.Length > tok.Length))
				{
					tok = new Token(pos, pos + m.Length);
					tok.Type = type;
					tok.Text = m.Value;
				}
			}
			return tok;
		}

	}

	/// <summary>
	/// A token with its kind, its text and its range in the input. The tokens of rules have the
	/// range of all their tokens.
	/// </summary>
	[Serializable]
	public class Token
	{
		private int startpos;
		private int endpos;
		private string text;

		public TokenType Type;

		public Token()
			: this(0, 0)
		{
		}

		public Token(int start, int end)
		{
			Type = TokenType._UNDETERMINED_;
			startpos = start;
			endpos = end;
			text = "";
		}

		public int StartPos
		{
			get { return startpos; }
			set { startpos = value; }
		}

		public int EndPos
		{
			get { return endpos; }
			set { endpos = value; }
		}

		public int Length
		{
			get { return endpos - startpos; }
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		/// <summary>
		/// Widens the range to cover the given token.
		/// </summary>
		public void UpdateRange(Token token)
		{
			if (token.StartPos < startpos) startpos = token.StartPos;
			if (token.EndPos > endpos) endpos = token.EndPos;
		}

		public override string ToString()
		{
			if (text != null)
				return Type.ToString() + " '" + text + "'";
			else
				return Type.ToString();
		}
	}
}
