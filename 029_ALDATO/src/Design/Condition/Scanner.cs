using System;
using ALDATO.ExpressionParser;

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
	public class Scanner : ScannerBase<TokenType, Token>
	{
		public Scanner()
			: base(TokenType.EOF)
		{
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
	}

	[Serializable]
	public class Token : TokenBase<TokenType>
	{
		public Token()
			: this(0, 0)
		{
		}

		public Token(int start, int end)
			: base(TokenType._UNDETERMINED_, start, end)
		{
		}
	}
}
