using System;
using System.Collections.Generic;

namespace ALDATO.ExpressionParser
{
    [Serializable]
    public class ParseErrors : List<ParseError>
    {
    }

    /// <summary>
    /// One syntax error with the position of the token that caused it.
    /// </summary>
    [Serializable]
    public class ParseError
    {
        public ParseError() { }

        public ParseError(string message, int code, int line, int col, int pos, int length)
        {
            Message = message;
            Code = code;

            Line = line;
            Column = col;
            Position = pos;
            Length = length;
        }

        public int Code { get; set; }

        public int Line { get; set; }
        public int Column { get; set; }
        public int Position { get; set; }
        public int Length { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// Parse tree of a value with units. It carries the units the input may name, with the rate
    /// of each (what one of the unit is in the base unit of the value), and the unit the value is
    /// displayed in.
    /// </summary>
    [Serializable]
    public class SyntaxTree : ParseNode
    {
        /// <summary>
        /// List of errors
        /// </summary>
        public ParseErrors Errors;

        /// <summary>
        /// All tokens that the scanner skipped
        /// </summary>
        public List<Token> Skipped;

        public List<string> InputUnitNames;
        public string DisplayUnitName;
        public double[] InputUnitRates;

        /// <summary>
        /// Set by Eval when a unit other than the display unit was applied, so the result is in
        /// the base unit. Left as it was otherwise, so the caller clears it before Eval and, while
        /// it stays false, takes the result as a value in the display unit.
        /// </summary>
        public static bool UnitGiven;

        public SyntaxTree(List<string> inputUnitNames, string displayUnitName, double[] inputUnitRates)
            : base(new Token(), "Tree")
        {
            Token.Type = TokenType.Start;
            Token.Text = "TREE";

            Errors = new ParseErrors();

            InputUnitNames = inputUnitNames;
            DisplayUnitName = displayUnitName;
            InputUnitRates = inputUnitRates;
        }

        /// <summary>
        /// The value of the expression as a double. This requires a completed parse.
        /// </summary>
        public object Eval(params object[] paramlist)
        {
            return Nodes[0].Eval(this, paramlist);
        }
    }
}
