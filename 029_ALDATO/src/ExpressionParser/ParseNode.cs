using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace ALDATO.ExpressionParser
{
    /// <summary>
    /// Node of the parse tree. Rule nodes evaluate to a double, terminal tokens to their text.
    /// </summary>
    [Serializable]
    public class ParseNode
    {
        protected string text;
        protected List<ParseNode> nodes;

        [XmlIgnore]
        public ParseNode Parent;
        public Token Token;

        protected ParseNode(Token token, string text)
        {
            this.Token = token;
            this.text = text;
            nodes = new List<ParseNode>();
        }

        public List<ParseNode> Nodes
        {
            get { return nodes; }
        }

        [XmlIgnore]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public virtual ParseNode CreateNode(Token token, string text)
        {
            // The new child points to this node as Parent, but it is not added to Nodes here.
            return new ParseNode(token, text) { Parent = this };
        }

        /// <summary>
        /// The value of the child of the given type with the given zero-based index among the
        /// children of that type, or null when there is none.
        /// </summary>
        protected object GetValue(SyntaxTree tree, TokenType type, int index)
        {
            if (index < 0)
                return null;

            foreach (ParseNode child in nodes)
            {
                if (child.Token.Type == type)
                {
                    if (index == 0)
                        return child.Eval(tree);
                    index--;
                }
            }
            return null;
        }

        internal object Eval(SyntaxTree tree, params object[] paramlist)
        {
            object value = null;
            switch (Token.Type)
            {
                case TokenType.Start:
                    value = EvalStart(tree, paramlist);
                    break;
                case TokenType.AddExpr:
                    value = EvalAddExpr(tree, paramlist);
                    break;
                case TokenType.MultExpr:
                    value = EvalMultExpr(tree, paramlist);
                    break;
                case TokenType.PrefixExpr:
                    value = EvalPrefixExpr(tree, paramlist);
                    break;
                case TokenType.Atom:
                    value = EvalAtom(tree, paramlist);
                    break;
                default:
                    // this is the fallback for terminal tokens;
                    value = Token.Text;
                    break;
            }
            return value;
        }

        protected virtual object EvalStart(SyntaxTree tree, params object[] paramlist)
        {
            return GetValue(tree, TokenType.AddExpr, 0);
        }

        /// <summary>
        /// Terms are added from left to right, so "8 - 3 - 2" is 3.
        /// </summary>
        protected virtual object EvalAddExpr(SyntaxTree tree, params object[] paramlist)
        {
            double value = (double)GetValue(tree, TokenType.MultExpr, 0);
            for (int i = 1; GetValue(tree, TokenType.MultExpr, i) != null; i++)
            {
                double term = (double)GetValue(tree, TokenType.MultExpr, i);
                if ((string)GetValue(tree, TokenType.PLUSMINUS, i - 1) == "+")
                    value += term;
                else
                    value -= term;
            }
            return value;
        }

        /// <summary>
        /// Factors are applied from left to right, so "8 / 4 / 2" is 1.
        /// </summary>
        protected virtual object EvalMultExpr(SyntaxTree tree, params object[] paramlist)
        {
            double value = (double)GetValue(tree, TokenType.PrefixExpr, 0);
            for (int i = 1; GetValue(tree, TokenType.PrefixExpr, i) != null; i++)
            {
                double factor = (double)GetValue(tree, TokenType.PrefixExpr, i);
                if ((string)GetValue(tree, TokenType.MULTDIV, i - 1) == "*")
                    value *= factor;
                else
                    value /= factor;
            }
            return value;
        }

        protected virtual object EvalPrefixExpr(SyntaxTree tree, params object[] paramlist)
        {
            double value = (double)GetValue(tree, TokenType.Atom, 0);
            if ((string)GetValue(tree, TokenType.PLUSMINUS, 0) == "-")
                value = -value;
            return value;
        }

        /// <summary>
        /// A number takes '.' or ',' as its decimal separator. A unit multiplies the value by its
        /// rate and sets SyntaxTree.UnitGiven; the display unit leaves the value as it is, since
        /// the caller converts values in the display unit.
        /// </summary>
        protected virtual object EvalAtom(SyntaxTree tree, params object[] paramlist)
        {
            double value;
            if (GetValue(tree, TokenType.NUMBER, 0) != null)
                value = double.Parse(((string)GetValue(tree, TokenType.NUMBER, 0)).Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
            else if (GetValue(tree, TokenType.CONSTANT, 0) != null)
                value = Math.PI;
            else
                value = (double)GetValue(tree, TokenType.AddExpr, 0);

            string unit = (string)GetValue(tree, TokenType.UNIT, 0);
            if (unit != null && unit != tree.DisplayUnitName)
            {
                int index = tree.InputUnitNames.IndexOf(unit);
                if (index < 0)
                    throw new FormatException("Unknown unit: " + unit);

                value *= tree.InputUnitRates[index];
                SyntaxTree.UnitGiven = true;
            }
            return value;
        }
    }
}
