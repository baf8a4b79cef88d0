using System;

namespace ALDATO.ExpressionParser
{
    /// <summary>
    /// Scanner for values typed with a unit, such as "25.4 mm", "1 in + 3 mm", "(10 + 5) * 2 in",
    /// "pi/2 rad" or "3 m/s²".
    ///
    /// The tokens are:
    ///
    /// PLUSMINUS + -, MULTDIV * /, BROPEN (, BRCLOSE )
    /// NUMBER: digits with '.' or ',' as decimal separator and an optional exponent
    /// CONSTANT: pi or π
    /// UNIT: a unit name, a run of characters that are no digits, blanks, operators, brackets or
    ///    separators, optionally followed by '/' and another such run ("mm", "°", "µm", "in/min")
    /// [Skip] WHITESPACE
    /// </summary>
    public class Scanner : ScannerBase<TokenType, Token>
    {
        public Scanner()
            : base(TokenType.EOF)
        {
            // Patterns are added in the order of TokenType, which decides between matches of equal
            // length.
            AddPattern(TokenType.PLUSMINUS, @"\+|-");
            AddPattern(TokenType.MULTDIV, @"\*|/");
            AddPattern(TokenType.BROPEN, @"\(");
            AddPattern(TokenType.BRCLOSE, @"\)");
            AddPattern(TokenType.NUMBER, @"(?:\d+(?:[.,]\d*)?|[.,]\d+)(?:[eE][+-]?\d+)?");
            AddPattern(TokenType.CONSTANT, @"π|[Pp][Ii]");
            AddPattern(TokenType.UNIT, @"[^\s\d+\-*/().,]+(?:/[^\s\d+\-*/().,]+)?");
            AddPattern(TokenType.WHITESPACE, @"\s+");

            skipList.Add(TokenType.WHITESPACE);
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
