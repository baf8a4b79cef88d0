/*
 * Represents a node of a condition parse tree and turns the tree into a small typed expression
 * model. Eval dispatches on the node's token type to an EvalXxx rule method. The rule methods read
 * their children through GetValue, which finds the n-th direct child of a token type and evaluates
 * it recursively. Terminal tokens evaluate to their text. The rules assemble nested Element
 * objects: operators check operand types when constructed and throw InvalidCastException on a
 * Number/Boolean mismatch, and each finished element renders itself as infix or postfix text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
namespace ALDATO.Design.Condition
{
    /// <summary>
    /// base class;
    /// .Nodes can be used for all derived classes
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(ParseTree))]
    public class ParseNode
    {
        /// <summary>
        /// Static result type of an element; operator constructors compare operand types against
        /// it.
        /// </summary>
        public enum ExpressionType
        {
            Number,
            Boolean
        }

        // all ParseNodes have a text;
        // in rule definition: for tokens this is the token definition 
        //                     and for internal nodes this is the xml element name;
        protected string text;
        /// <summary>
        /// Direct children in source order; GetValue counts matches of a token type in this order,
        /// so the first matching child is index 0.
        /// </summary>
        protected List<ParseNode> nodes;

        /// <summary>
        /// Points back up the tree, so it is kept out of XML serialization, which would otherwise
        /// loop between parent and child.
        /// </summary>
        [XmlIgnore]
        public ParseNode Parent;
        /// <summary>
        /// Its Type selects the rule in Eval, and for terminal tokens its Text is the evaluated
        /// value.
        /// </summary>
        public Token Token;

        /// <summary>
        /// Protected, so nodes come from CreateNode or a derived class; the children list starts
        /// empty.
        /// </summary>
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

        /// <summary>
        /// used for parse tree traversal by ParseTree; may be overriden
        /// for specific nodes in node definition files;
        /// node creation will be done from bottom of tree by reduces on rules;
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public virtual ParseNode CreateNode(Token token, string text)
        {
            // Sets Parent but does not append the new node to this node's Nodes; the caller must
            // add it.
            return new ParseNode(token, text) { Parent = this };
        }

        /// <summary>
        /// Index is passed by value here, so the caller's count is not changed.
        /// </summary>
        protected object GetValue(ParseTree tree, TokenType type, int index)
        {
            return GetValue(tree, type, ref index);
        }

        /// <summary>
        /// Example: children NAME, ADD_OP, NAME with index 1: the first NAME takes index to 0, the
        /// second to -1 and is evaluated. With too few matches null is returned and index ends
        /// reduced by the matches seen. Null thus means either no such child or a child that
        /// evaluated to null.
        /// </summary>
        protected object GetValue(ParseTree tree, TokenType type, ref int index)
        {
            // return actual value at parameter index; parameter index will be reduced
            object value = null;
            if (index < 0)
            {
                // no more values;
                return value;
            }

            foreach (ParseNode child in nodes)
            {
                if (child.Token.Type == type)
                {
                    // count down;
                    index--;
                    if (index < 0)
                    {
                        value = child.Eval(tree);
                        break;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Rule tokens build Element objects; every other token falls to the default branch and
        /// yields its raw text, for an operator token the symbol that Operator compares against.
        /// </summary>
        internal object Eval(ParseTree tree, params object[] paramlist)
        {
            object value = null;
            switch (Token.Type)
            {
                case TokenType.Start:
                    value = EvalStart(tree, paramlist);
                    break;
                case TokenType.LogicOrExpr:
                    value = EvalLogicOrExpr(tree, paramlist);
                    break;
                case TokenType.LogicAndExpr:
                    value = EvalLogicAndExpr(tree, paramlist);
                    break;
                case TokenType.CompExpr:
                    value = EvalCompExpr(tree, paramlist);
                    break;
                case TokenType.AddExpr:
                    value = EvalAddExpr(tree, paramlist);
                    break;
                case TokenType.MultExpr:
                    value = EvalMultExpr(tree, paramlist);
                    break;
                case TokenType.Atom:
                    value = EvalAtom(tree, paramlist);
                    break;
                default:
                    // this is the fallback for non operator tokens;
                    value = Token.Text;
                    break;
            }
            return value;
        }

        protected virtual object EvalStart(ParseTree tree, params object[] paramlist)
        {
            // The first LogicOrExpr child's element is the whole condition; null if there is none.
            return GetValue(tree, TokenType.LogicOrExpr, 0);
        }

        protected virtual object EvalLogicOrExpr(ParseTree tree, params object[] paramlist)
        {
            // With no nested LogicOrExpr there is a single operand, and the LogicAndExpr result
            // passes through unchanged. Otherwise the chain nests to the right, so "a || b || c"
            // becomes a || (b || c). The && rule below has the same shape.
            if (GetValue(tree, TokenType.LogicOrExpr, 0) == null)
                return GetValue(tree, TokenType.LogicAndExpr, 0);
            
            // Both sides must be Boolean, so comparisons such as a < 1 || b > 2 are accepted,
            // while two plain names throw InvalidCastException because a Name is Number-typed.
            return new BinaryOperator(
                GetValue(tree, TokenType.LogicAndExpr, 0),
                GetValue(tree, TokenType.LOGIC_OR, 0),
                GetValue(tree, TokenType.LogicOrExpr, 0));
        }
        /// <summary>
        /// Example: a &gt; 1 &amp;&amp; b &lt; 2 &amp;&amp; c &gt; 0 becomes (a &gt; 1) &amp;&amp;
        /// ((b &lt; 2) &amp;&amp; (c &gt; 0)).
        /// </summary>
        protected virtual object EvalLogicAndExpr(ParseTree tree, params object[] paramlist)
        {
            if (GetValue(tree, TokenType.LogicAndExpr, 0) == null)
                return GetValue(tree, TokenType.CompExpr, 0);
            
            return new BinaryOperator(
                GetValue(tree, TokenType.CompExpr, 0),
                GetValue(tree, TokenType.LOGIC_AND, 0),
                GetValue(tree, TokenType.LogicAndExpr, 0));
        }
        /// <summary>
        /// Three shapes are told apart by which children exist: an AddExpr alone passes through; a
        /// CompExpr without an AddExpr is a negation with the NOT_OP child; otherwise AddExpr,
        /// COMP_OP and CompExpr form a comparison. The right side is a CompExpr, so 1 &lt; 2 &lt; 3
        /// builds 2 &lt; 3 first, a Boolean, and the outer &lt; then throws InvalidCastException
        /// because it needs a Number.
        /// </summary>
        protected virtual object EvalCompExpr(ParseTree tree, params object[] paramlist)
        {
            if (GetValue(tree, TokenType.AddExpr, 0) != null &&
                GetValue(tree, TokenType.CompExpr, 0) == null)
                return GetValue(tree, TokenType.AddExpr, 0);

            return (GetValue(tree, TokenType.AddExpr, 0) == null &&
                    GetValue(tree, TokenType.CompExpr, 0) != null)
                    ? (Element)new UnaryOperator(
                        GetValue(tree, TokenType.NOT_OP, 0),
                        GetValue(tree, TokenType.CompExpr, 0))

                    : new BinaryOperator(
                        GetValue(tree, TokenType.AddExpr, 0),
                        GetValue(tree, TokenType.COMP_OP, 0),
                        GetValue(tree, TokenType.CompExpr, 0));
        }
        /// <summary>
        /// A single MultExpr passes through; a chain is rebuilt left-nested by EvalLeftChain.
        /// </summary>
        protected virtual object EvalAddExpr(ParseTree tree, params object[] paramlist)
        {
            if (GetValue(tree, TokenType.AddExpr, 0) == null)
                return GetValue(tree, TokenType.MultExpr, 0);
            
            return EvalLeftChain(tree, TokenType.AddExpr, TokenType.MultExpr, TokenType.ADD_OP);
        }
        /// <summary>
        /// Same as the additive rule one level down, so 8 / 4 / 2 means (8 / 4) / 2, that is 1, not
        /// 4.
        /// </summary>
        protected virtual object EvalMultExpr(ParseTree tree, params object[] paramlist)
        {
            if (GetValue(tree, TokenType.MultExpr, 0) == null)
                return GetValue(tree, TokenType.Atom, 0);
            
            return EvalLeftChain(tree, TokenType.MultExpr, TokenType.Atom, TokenType.MULT_OP);
        }
        /// <summary>
        /// Builds a left-nested operator chain, so "a - b - c" becomes (a - b) - c.
        /// </summary>
        private object EvalLeftChain(ParseTree tree, TokenType chainType, TokenType operandType, TokenType opType)
        {
            ParseNode node = this;
            object left = GetValue(tree, operandType, 0);
            ParseNode next;
            // Walks down the chain of nested chainType children. Trace for 8 - 4 - 2: left = 8;
            // step one takes - from this node and 4 from the next, giving 8 - 4; step two takes -
            // from that node and 2 from its child, giving (8 - 4) - 2 = 2 rather than 8 - (4 - 2)
            // = 6. Nested nodes are never passed to Eval themselves; only their operand and
            // operator children are read.
            while ((next = node.nodes.FirstOrDefault(n => n.Token.Type == chainType)) != null)
            {
                object op = node.GetValue(tree, opType, 0);
                left = new BinaryOperator(left, op, next.GetValue(tree, operandType, 0));
                node = next;
            }
            return left;
        }
        /// <summary>
        /// Tries NUMBER, NAME and FUNCTION children in that order and falls back to a SubTerm
        /// wrapping the LogicOrExpr child.
        /// </summary>
        protected virtual object EvalAtom(ParseTree tree, params object[] paramlist)
        {
            // not null => NUMBER
            if (GetValue(tree, TokenType.NUMBER, 0) != null)
                return new Number(GetValue(tree, TokenType.NUMBER, 0));
          
            // not null => NAME
            if (GetValue(tree, TokenType.NAME, 0) != null)
            {
                // The PROPERTY child is optional; when it is absent GetValue returns null and the
                // Name gets no suffix.
                return new Name(
                    GetValue(tree, TokenType.NAME, 0),
                    GetValue(tree, TokenType.PROPERTY, 0));
            }

            // not null => FUNCTION
            if (GetValue(tree, TokenType.FUNCTION, 0) != null)
                return new Function(
                    GetValue(tree, TokenType.FUNCTION, 0),
                    GetValue(tree, TokenType.AddExpr, 0));

            return new SubTerm(GetValue(tree, TokenType.LogicOrExpr, 0));
        }

        #region Element nested classes
        /// <summary>
        /// Element base
        /// </summary>
        public abstract class Element
        {
            /// <summary>
            /// Source-like text; only SubTerm adds parentheses, so grouping shows only where the
            /// input had them.
            /// </summary>
            public abstract string InfixText { get; }
            /// <summary>
            /// Reverse Polish form, operands first and operator last with single spaces, so
            /// grouping needs no parentheses; (1 + 2) * 3 gives 1 2 + 3 *.
            /// </summary>
            public abstract string PostfixText { get; }
            public abstract ExpressionType Type { get; }
            
            // most elements are operands - override where needed in derived classes
            public virtual int Precedence { get { return int.MaxValue; } }
        }
        #endregion

        #region Operator nested classes
        public abstract class Operator : Element
        {
            /// <summary>
            /// The operator symbol; 'as string' leaves it null when the token value is not a
            /// string.
            /// </summary>
            protected string _op;
            // operator precedence - higher binds tighter
            private static Dictionary<string, int> s_prec;
            
            public Operator(object op)
            {
                _op = op as string;
            }

            /// <summary>
            /// Example: in a * b + c, * (5) binds tighter than + (4), and any comparison (3) binds
            /// tighter than &amp;&amp; (1) and || (0).
            /// </summary>
            static Operator()
            {
                s_prec = new Dictionary<string, int>();
                s_prec["||"] = 0;
                s_prec["&&"] = 1;
                s_prec["!"] = 2;
                s_prec["<="] = s_prec[">="] = s_prec["<"] = s_prec[">"] = 3;
                s_prec["+"] = s_prec["-"] = 4;
                s_prec["*"] = s_prec["/"] = 5;
            }

            public override string ToString()
            {
                return "Operator: " + _op;
            }

            public override int Precedence
            {
                get { return GetPrecedence(_op); }
            }

            /// <summary>
            /// Unlisted symbols get int.MaxValue, the same rank as operands.
            /// </summary>
            public static int GetPrecedence(string _op)
            {
                int prec;
                if (!s_prec.TryGetValue(_op, out prec))
                    return int.MaxValue;

                return prec;
            }
        }
        public class UnaryOperator : Operator
        {
            protected Element _firstOperand;

            public UnaryOperator(object op, object operand)
                : base(op)
            {
                _firstOperand = operand as Element;
                // Only negation is checked here; BinaryOperator runs its own checks after this
                // constructor returns.
                if (_op == "!")
                    CheckType1(ExpressionType.Boolean);
            }

            protected void CheckType1(ExpressionType type1)
            {
                if (_firstOperand.Type != type1)
                {
                    throw new InvalidCastException(
                        String.Format("Invalid first operand type for unary operator {0}. Expected: {1}",
                            _op, type1));
                }
            }

            public override string InfixText
            {
                get
                {
                    return _op + _firstOperand.InfixText;
                }
            }

            public override string PostfixText
            {
                get
                {
                    return _firstOperand.PostfixText + " " + _op;
                }
            }

            /// <summary>
            /// Result type depends only on the symbol: arithmetic gives Number, everything else,
            /// including ! and comparisons, gives Boolean. BinaryOperator inherits this, so a &lt;
            /// b is Boolean.
            /// </summary>
            public override ExpressionType Type
            {
                get
                {
                    switch (_op)
                    {
                        case "+":
                        case "-":
                        case "*":
                        case "/":
                            return ExpressionType.Number;

                        default:
                            return ExpressionType.Boolean;
                    }
                }
            }
        }
        public class BinaryOperator : UnaryOperator
        {
            protected Element _secondOperand;

            public BinaryOperator(object firstOperand, object op, object secondOperand)
                : base(op, firstOperand)
            {
                _secondOperand = secondOperand as Element;
                
                // Arithmetic and comparison symbols need Number on both sides; any other symbol,
                // such as && or ||, needs Boolean on both. Example: a + b < c passes, while a + (b
                // < c) throws from CheckType2.
                switch (_op)
                {
                    case "+":
                    case "-":
                    case "*":
                    case "/":
                    case "<":
                    case "<=":
                    case ">":
                    case ">=":
                        CheckType1(ExpressionType.Number);
                        CheckType2(ExpressionType.Number);
                        break;

                    default:
                        CheckType1(ExpressionType.Boolean);
                        CheckType2(ExpressionType.Boolean);
                        break;
                }
            }

            protected void CheckType2(ExpressionType type2)
            {
                if (_secondOperand.Type != type2)
                {
                    throw new InvalidCastException(
                        String.Format("Invalid second operand type for operand {0}. Expected: {1}",
                        _op, type2));
                }
            }

            public override string InfixText
            {
                get
                {
                    // No parentheses are added, so a left-nested (a - b) - c prints as a - b - c.
                    return _firstOperand.InfixText + " " + _op + " " + _secondOperand.InfixText;
                }
            }

            public override string PostfixText
            {
                get
                {
                    return _firstOperand.PostfixText + " " + _secondOperand.PostfixText + " " + _op;
                }
            }
        }
        #endregion

        #region Operand nested classes
        public abstract class Operand : Element
        {
            private string _text;

            public Operand(object obj)
            {
                _text = obj.ToString();
            }

            protected string Text
            {
                get
                {
                    return _text;
                }
            }

            public override string InfixText
            {
                get { return _text; }
            }

            public override string PostfixText
            {
                get { return _text; }
            }

            public override string ToString()
            {
                return "Operand: " + _text;
            }
        }
        public class Number : Operand
        {
            public Number(object text)
                : base(text as string)
            {
            }

            /// <summary>
            /// Example: 1.5e3 gives 1500; 1,5 gives 0 because Float does not allow group
            /// separators.
            /// </summary>
            public double Value
            {
                get
                {
                    double d;
                    // Parses with the invariant culture; text that does not parse yields 0.
                    bool b = double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out d);

                    return d;
                }
            }

            public override ExpressionType Type
            {
                get { return ExpressionType.Number; }
            }
        }
        public class Name : Operand
        {
            private string _prop;

            /// <summary>
            /// The name is unquoted before storage, so Text holds the plain name and quoting
            /// happens only on output.
            /// </summary>
            public Name(object text, object prop = null)
                : base(Unquote(text as string))
            {
                if (prop != null)
                    _prop = prop.ToString();
            }

            // symbols which do NOT need to be escaped
            private static readonly Regex rxIdentifier = new Regex(@"^[a-z_]\w*$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

            public override string InfixText
            {
                get
                {
                    return Quote(base.InfixText) + (_prop != null ? "." + _prop : "");
                }
            }

            public override string PostfixText
            {
                get
                {
                    // Postfix output is always quoted: a bare identifier returned by Quote is
                    // wrapped here, so speed with property max gives "speed".max.
                    var s = Quote(base.PostfixText);
                    if (!s.StartsWith("\""))
                        s = "\"" + s + "\"";
                    return s + (_prop != null ? "." + _prop : "");
                }
            }

            /// <summary>
            /// When the text starts with a double quote, its first and last characters are dropped
            /// and the escaped backslash and quote are undone; other text is returned unchanged.
            /// </summary>
            public static string Unquote(string text)
            {
                if (text.StartsWith("\""))
                {
                    text = text.Substring(1).Substring(0, text.Length - 2).Replace(@"\\", @"\").Replace(@"\""", "\"");
                }

                return text;
            }

            /// <summary>
            /// Null or empty gives an empty string. Text matching the identifier pattern (letter or
            /// underscore, then word characters, any case), such as x1, stays bare; anything else,
            /// such as 1x or a b, is escaped and quoted. Backslashes are escaped before quotes so
            /// the backslashes added for quotes are not doubled.
            /// </summary>
            public static string Quote(string text)
            {
                if (string.IsNullOrEmpty(text))
                {
                    return string.Empty;
                }

                if (!rxIdentifier.IsMatch(text))
                {
                    return "\"" + text.Replace(@"\", @"\\").Replace("\"", @"\""") + "\"";
                }

                return text;
            }

            /// <summary>
            /// Names are always Number-typed, so a name cannot be an operand of !, &amp;&amp; or
            /// ||.
            /// </summary>
            public override ExpressionType Type
            {
                get { return ExpressionType.Number; }
            }
        }
        /// <summary>
        /// A function call whose single argument comes from the AddExpr child; Text is the function
        /// token's value.
        /// </summary>
        public class Function : Operand
        {
            private Element _expr;

            public Function(object func, object expr)
                : base(func.ToString())
            {
                _expr = expr as Element;
            }

            public override string InfixText
            {
                get
                {
                    // Example: f with argument a - b prints f(a - b); postfix gives a b - f.
                    return Text + "(" + _expr.InfixText + ")";
                }
            }

            public override string PostfixText
            {
                get
                {
                    return _expr.PostfixText + " " + Text;
                }
            }

            /// <summary>
            /// Always Number, whatever the argument's type; the argument is not type-checked.
            /// </summary>
            public override ExpressionType Type
            {
                get
                {
                    return ExpressionType.Number;
                }
            }
        }
        /// <summary>
        /// Wraps a parenthesised sub-condition; the fixed base text appears in neither output.
        /// </summary>
        public class SubTerm : Operand
        {
            private Element _expr;

            public SubTerm(object expr)
                : base("subterm")
            {
                _expr = expr as Element;
            }

            public override string InfixText
            {
                get
                {
                    return "(" + _expr.InfixText + ")";
                }
            }

            public override string PostfixText
            {
                get
                {
                    return _expr.PostfixText;
                }
            }

            public override ExpressionType Type
            {
                // Takes the inner element's type, so (a < b) is Boolean and (a + b) is Number.
                get { return _expr.Type; }
            }
        }
        #endregion
    }
}
