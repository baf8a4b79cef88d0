/*
 * Converts condition expressions between infix and postfix text. MakePostfix parses infix text
 * into a tree and, when the parse has no errors, evaluates it to an Element whose PostfixText is
 * returned. MakeInfix reads postfix tokens left to right with a stack, pushing operand Elements
 * and combining them into operator and function Elements, then returns the InfixText of the top
 * one. Both report problems through a ParseErrors list rather than exceptions, and leave the out
 * text as "" or null on failure.
 */
using System.Collections.Generic;

namespace ALDATO.Design.Condition
{
   /// <summary>
   /// Converts condition terms between infix and postfix notation
   /// </summary>
   class ConditionConverter
   {
      #region *** Constructor ***
      /// <summary>
      /// Constructor
      /// </summary>
      public ConditionConverter()
      {
      }
      #endregion

      /// <summary>
      /// Method that return the postfix string of an infix terms
      /// </summary>
      /// <param name="infixText">Infix Term</param>
      /// <param name="postfixText">Postfix Term</param>
      /// <returns>Returns all kind of errors that occured.</returns>
      public static ParseErrors MakePostfix(string infixText, out string postfixText)
      {
         // Collects errors found after a successful parse; parse errors themselves are returned as
         // the tree's own list.
         ParseErrors parseErrors = new ParseErrors();

         // Parse the term
         Parser parser = new Parser(new Scanner());
         ParseTree tree = parser.Parse(infixText);

         // Return null/""/errors if there are any errors occured.
         if (tree.Errors.Count > 0)
         {
            // Parse failures give "" as output, whereas the later failure branches give null.
            postfixText = "";
            return tree.Errors;
         }

         // Convert the term into an intern Postfix representation
         try
         {
            // The "as" cast turns any result that is not an Element, including null, into the
            // empty-expression error below.
            ParseNode.Element infixTerm = tree.Eval() as ParseNode.Element;
            if (infixTerm == null)
            {
               parseErrors.Add(new ParseError(Properties.Resources.MSG_EmptyExpression));
               postfixText = null;
            }
            else
               postfixText = infixTerm.PostfixText;
         }
         catch (System.Exception exp)
         {
            // Exceptions thrown during evaluation are reported as an error carrying their message
            // instead of propagating.
            parseErrors.Add(new ParseError(exp.Message));
            postfixText = null;
         }
         return parseErrors; 
      }

      /// <summary>
      /// Rebuilds infix text from postfix text using a stack of Elements, where each operator pops
      /// its operands and pushes the combined Element.
      /// </summary>
      public static ParseErrors MakeInfix(out string infixText, string postfixText)
      {
         Stack<ParseNode.Element> stack = new Stack<ParseNode.Element>();

         Scanner scanner = new Scanner();
         scanner.Init(postfixText);

         ParseErrors parseError = new ParseErrors();
         try
         {
            // Tokens are consumed until EOF; token types with no case below are passed over
            // without effect.
            for (Token token = scanner.Scan(); token.Type != TokenType.EOF; token = scanner.Scan())
            {
               switch (token.Type)
               {
                  case TokenType.NUMBER:
                     stack.Push(new ParseNode.Number(token.Text));
                     break;

                  // A name may be followed by a dot and a property, giving Name(name, property);
                  // without a dot the property is null.
                  case TokenType.NAME:
                     string Name = token.Text;
                     token = scanner.LookAhead(TokenType.DOT);
                     if (token.Type == TokenType.DOT)
                     {
                        Token dot = scanner.Scan(TokenType.DOT);        // Dot

                        token = scanner.LookAhead();
                        if (token.Type == TokenType.PROPERTY)
                        {
                           stack.Push(new ParseNode.Name(Name, token.Text));
                        }
                        else
                        {
                           parseError.Add(new ParseError(
                                     "Syntax error: Excepted "
                                     + token.Text.Replace("\n", "\\n") + " to be a valid token"
                                     , 2,
                                     0, token.StartPos, token.StartPos, token.Length));
                           infixText = "";
                           return parseError;
                        }
                     }
                     else
                        stack.Push(new ParseNode.Name(Name, null));
                     break;

                  case TokenType.LOGIC_AND:
                  case TokenType.LOGIC_OR:
                  case TokenType.COMP_OP:
                  case TokenType.ADD_OP:
                  case TokenType.MULT_OP:
                     {
                        // Binary operators need two operands; too few stops the conversion with
                        // error code 2 and empty output.
                        if (stack.Count < 2)
                        {
                           parseError.Add(new ParseError(
                                     "Syntax error: Operator " + token.Text.Replace("\n", "\\n") + " needs more values"
                                     , 2,
                                     0, token.StartPos, token.StartPos, token.Length
                                     ));
                           infixText = "";
                           return parseError;
                        }

                        // Right is popped first because it was pushed last; for "a b -" this gives
                        // right = b, left = a, so the result reads a - b.
                        ParseNode.Element right = stack.Pop();
                        ParseNode.Element left = stack.Pop();
                        // An operand whose precedence is strictly lower than the operator's is
                        // wrapped as a SubTerm. For example, in "a b + c *", if + ranks below *,
                        // then a + b is wrapped before it becomes the left side of *. The right
                        // operand of - or / is wrapped at equal precedence too: "a b c - -" is
                        // a - (b - c).
                        if (left.Precedence < ParseNode.Operator.GetPrecedence(token.Text))
                           left = new ParseNode.SubTerm(left);
                        if (right.Precedence < ParseNode.Operator.GetPrecedence(token.Text)
                           || right.Precedence == ParseNode.Operator.GetPrecedence(token.Text) && (token.Text == "-" || token.Text == "/"))
                           right = new ParseNode.SubTerm(right);
                        // The combined element is pushed back so it can become an operand of a
                        // later operator.
                        stack.Push(new ParseNode.BinaryOperator(left, token.Text, right));
                     }
                     break;

                  case TokenType.NOT_OP:
                     {
                        if (stack.Count < 1)
                        {
                           parseError.Add(new ParseError(
                                     "Syntax error: Operator " + token.Text.Replace("\n", "\\n") + " needs more values"
                                     , 2,
                                     0, token.StartPos, token.StartPos, token.Length
                                     ));
                           infixText = "";
                           return parseError;
                        }

                        ParseNode.Element right = stack.Pop();
                        // The single operand of a NOT is wrapped as a SubTerm only when its
                        // precedence is lower than the operator's.
                        if (right.Precedence < ParseNode.Operator.GetPrecedence(token.Text))
                           right = new ParseNode.SubTerm(right);
                        stack.Push(new ParseNode.UnaryOperator(token.Text, right));
                     }
                     break;

                  case TokenType.FUNCTION:
                     {
                        if (stack.Count < 1)
                        {
                           parseError.Add(new ParseError(
                                     "Syntax error: Function " + token.Text.Replace("\n", "\\n") + " needs more values"
                                     , 2,
                                     0, token.StartPos, token.StartPos, token.Length
                                     ));
                           infixText = "";
                           return parseError;
                        }

                        // A function takes exactly one operand from the stack, and that operand is
                        // not wrapped by precedence.
                        ParseNode.Element right = stack.Pop();
                        stack.Push(new ParseNode.Function(token.Text, right));
                     }
                     break;
               }
            }
         }
         catch (System.Exception exp)
         {
            // Any exception during conversion becomes one error with its message and empty output.
            parseError.Add(new ParseError(exp.Message));
            infixText = "";
            return parseError;
         }
         // Input with no operands, such as an empty string, returns an empty error list and empty
         // text.
         if (stack.Count == 0)
         {
            infixText = "";
            return parseError;
         }
         // Only the top element is converted; if more than one remains on the stack, the others
         // are dropped without an error.
         ParseNode.Element element = stack.Pop();
         infixText = element.InfixText;
         return parseError;
      }
   }
}
