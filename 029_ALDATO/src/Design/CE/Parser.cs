/*
 * Recursive-descent parser that turns contour profile text into a ParseNode tree, following the
 * grammar in the class summary. Each Parse method creates a node for its rule, adds it to the
 * parent, then reads the rule's tokens from the shared scanner and widens the parent token's
 * range. Repetition is driven by LookAhead on the first tokens of the next item. Syntax problems
 * are not thrown: they are appended to the current tree's Errors, and a rule that returns early
 * skips widening its parent's range. Parse(string) or Parse(string, ParseTree) must be called
 * first, because it initializes the scanner and sets the tree that all rules write errors into.
 */
namespace ALDATO.Design.CE
{
   /// <summary>
   /// Parser for contour profiles. Builds the parse tree.
   ///
   /// The parser consists of the following rules:
   /// 
   /// Start: Profile+ EOF
   /// Profile: ContourType NCValue NCValue Line+
   /// ContourType: CONTOUR | HOLE
   /// NCValue: LETTER NUMBER
   /// GCode: G1 | G2 | G3
   /// Line: GCode NCValue+
   /// 
   /// </summary>
   public class Parser
   {
      /// <summary>
      /// One scanner serves every call to Parse; each call re-initializes it with the new input.
      /// </summary>
      private Scanner scanner;
      /// <summary>
      /// The tree currently being built, kept in a field so that every nested Parse method can
      /// append to its Errors without passing it down.
      /// </summary>
      private ParseTree tree;

      /// <summary>
      /// Constructor. 
      /// </summary>
      /// <param name="scanner">Scanner to be used.</param>
      public Parser(Scanner scanner)
      {
         this.scanner = scanner;
      }

      /// <summary>
      /// Parses using the given logiccontent. Returns a parse tree.
      /// </summary>
      public ParseTree Parse(string input)
      {
         // A fresh root is created for each call, so errors and nodes from an earlier parse are
         // not carried over.
         tree = new ParseTree();
         return Parse(input, tree);
      }

      /// <summary>
      /// Parses using the given logiccontent and tree. Returns a parse tree.
      /// </summary>
      public ParseTree Parse(string input, ParseTree tree)
      {
         // Must come before ParseStart, since every rule reads from the scanner's state.
         scanner.Init(input);
         this.tree = tree;

         ParseStart(tree);
         // The tokens the scanner skipped during this parse are attached to the tree after parsing
         // ends.
         tree.Skipped = scanner.Skipped;
         return tree;
      }

      private void ParseStart(ParseNode parent)
      {
         Token token;
         ParseNode node;

         // The Start node becomes the root's first child, which is the node ParseTree.Eval
         // evaluates through Nodes[0].
         ParseNode child = parent.CreateNode(
            scanner.GetToken(TokenType.Start), "Start");


         parent.Nodes.Add(child);

         token = scanner.LookAhead(TokenType.CONTOUR, TokenType.HOLE);

         // Profiles are parsed for as long as the next token is CONTOUR or HOLE; whatever follows
         // the last profile must be EOF.
         while (token.Type == TokenType.CONTOUR || token.Type == TokenType.HOLE)
         {
            ParseProfile(child);
            token = scanner.LookAhead(TokenType.CONTOUR, TokenType.HOLE);
         }

         // The scanned token is added as a node before its type is checked, so an unexpected token
         // still appears in the tree next to the error.
         token = scanner.Scan(TokenType.EOF);
         node = child.CreateNode(token, token.ToString());
         child.Token.UpdateRange(token);
         child.Nodes.Add(node);

         // Anything other than EOF here is reported with code 4097 at the token's start position
         // and length, and the root's range is then left unchanged.
         if (token.Type != TokenType.EOF)
         {
            tree.Errors.Add(new ParseError(
                 "Syntax error: Excepted "
                 + token.Text.Replace("\n", "\\n") + " to be " + TokenType.EOF.ToString()
                 , 4097,
              0, token.StartPos, token.StartPos, token.Length
              ));
            return;
         }

         parent.Token.UpdateRange(child.Token);
      }

      private void ParseProfile(ParseNode parent)
      {
         Token token;

         ParseNode child = parent.CreateNode(
            scanner.GetToken(TokenType.Profile), "Profile");
         
            
         parent.Nodes.Add(child);

         // A profile is one ContourType followed by exactly two NCValues, which EvalProfile reads
         // as the start X and Y by index 0 and 1.
         ParseContourType(child);
         ParseNCValue(child);
         ParseNCValue(child);
         // Lines are read while the next token is a G1, G2 or G3 code; for example "CONTOUR X0 Y0
         // G1 X5 G2 X1 Y1" yields two Line nodes before the loop stops.
         token = scanner.LookAhead(TokenType.G1, TokenType.G2, TokenType.G3);
         while (token.Type == TokenType.G1 || token.Type == TokenType.G2 || token.Type == TokenType.G3)
         {
            ParseLine(child);
            token = scanner.LookAhead(TokenType.G1, TokenType.G2, TokenType.G3);
         }

         // Profile has no error check of its own; errors come from the rules it calls.
         parent.Token.UpdateRange(child.Token);
      }

      private void ParseContourType(ParseNode parent)
      {
         Token token;
         ParseNode node;

         ParseNode child = parent.CreateNode(
            scanner.GetToken(TokenType.ContourType), "ContourType");
         parent.Nodes.Add(child);

         // The lookahead picks the branch; in the default case no Scan is called, error code 2 is
         // recorded, and the parent's range is still widened because the switch only breaks.
         token = scanner.LookAhead(TokenType.CONTOUR, TokenType.HOLE);
         switch (token.Type)
         {
            case TokenType.CONTOUR:
               token = scanner.Scan(TokenType.CONTOUR);
               node = child.CreateNode(token, token.ToString());
               child.Token.UpdateRange(token);
               child.Nodes.Add(node);
               // The scan result is checked again after the lookahead; a mismatch records code
               // 4097 and returns before the parent range is updated.
               if (token.Type != TokenType.CONTOUR)
               {
                  tree.Errors.Add(new ParseError(
                     "Syntax error: Excepted "
                     + token.Text.Replace("\n", "\\n") + " to be " + TokenType.CONTOUR.ToString()
                     , 4097,
                     0, token.StartPos, token.StartPos, token.Length
                     ));
                  return;
               }
               break;
            case TokenType.HOLE:
               token = scanner.Scan(TokenType.HOLE);
               node = child.CreateNode(token, token.ToString());
               child.Token.UpdateRange(token);
               child.Nodes.Add(node);
               if (token.Type != TokenType.HOLE)
               {
                  tree.Errors.Add(new ParseError(
                     "Syntax error: Excepted "
                     + token.Text.Replace("\n", "\\n") + " to be " + TokenType.HOLE.ToString()
                     , 4097,
                     0, token.StartPos, token.StartPos, token.Length
                     ));
                  return;
               }
               break;
            default:
               tree.Errors.Add(new ParseError(
                  "Syntax error: Excepted "
                  + token.Text.Replace("\n", "\\n") + " to be a valid token"
                  , 2,
                  0, token.StartPos, token.StartPos, token.Length
                  ));
               break;
         }
         parent.Token.UpdateRange(child.Token);
      }

      private void ParseNCValue(ParseNode parent)
      {
         Token token;
         ParseNode node;

         ParseNode child = parent.CreateNode(
            scanner.GetToken(TokenType.NCValue), "NCValue");
         parent.Nodes.Add(child);

         // LETTER and NUMBER are read in strict order; if the LETTER check fails, NUMBER is never
         // scanned and the NCValue node keeps a single child, which EvalNCValue cannot evaluate.
         token = scanner.Scan(TokenType.LETTER);
         node = child.CreateNode(token, token.ToString());
         child.Token.UpdateRange(token);
         child.Nodes.Add(node);
         if (token.Type != TokenType.LETTER)
         {
            tree.Errors.Add(new ParseError(
               "Syntax error: Excepted "
               + token.Text.Replace("\n", "\\n") + " to be " + TokenType.LETTER.ToString()
               , 4097,
              0, token.StartPos, token.StartPos, token.Length
              ));
            return;
         }
         
         // For an input such as "X12.5", this scans the number part after the letter.
         token = scanner.Scan(TokenType.NUMBER);
         node = child.CreateNode(token, token.ToString());
         child.Token.UpdateRange(token);
         child.Nodes.Add(node);
         if (token.Type != TokenType.NUMBER)
         {
            tree.Errors.Add(new ParseError(
               "Syntax error: Excepted "
               + token.Text.Replace("\n", "\\n") + " to be " + TokenType.NUMBER.ToString()
               , 4097,
              0, token.StartPos, token.StartPos, token.Length
              ));
            return;
         }

         parent.Token.UpdateRange(child.Token);
      }

      private void ParseGCode(ParseNode parent)
      {
         Token token;
         ParseNode node;

         ParseNode child = parent.CreateNode(
            scanner.GetToken(TokenType.GCode), "GCode");
         parent.Nodes.Add(child);

         // Same pattern as ParseContourType: lookahead chooses G1, G2 or G3, a failed scan records
         // 4097 and returns, and an unknown token records code 2.
         token = scanner.LookAhead(TokenType.G1, TokenType.G2, TokenType.G3);
         switch (token.Type)
         {
            case TokenType.G1:
               token = scanner.Scan(TokenType.G1);
               node = child.CreateNode(token, token.ToString());
               child.Token.UpdateRange(token);
               child.Nodes.Add(node);
               if (token.Type != TokenType.G1)
               {
                  tree.Errors.Add(new ParseError(
                     "Syntax error: Excepted "
                     + token.Text.Replace("\n", "\\n") + " to be " + TokenType.G1.ToString()
                     , 4097,
                     0, token.StartPos, token.StartPos, token.Length
                     ));
                  return;
               }
               break;
            case TokenType.G2:
               token = scanner.Scan(TokenType.G2);
               node = child.CreateNode(token, token.ToString());
               child.Token.UpdateRange(token);
               child.Nodes.Add(node);
               if (token.Type != TokenType.G2)
               {
                  tree.Errors.Add(new ParseError(
                     "Syntax error: Excepted "
                     + token.Text.Replace("\n", "\\n") + " to be " + TokenType.G2.ToString()
                     , 4097,
                     0, token.StartPos, token.StartPos, token.Length
                     ));
                  return;
               }
               break;
            case TokenType.G3:
               token = scanner.Scan(TokenType.G3);
               node = child.CreateNode(token, token.ToString());
               child.Token.UpdateRange(token);
               child.Nodes.Add(node);
               if (token.Type != TokenType.G3)
               {
                  tree.Errors.Add(new ParseError(
                     "Syntax error: Excepted "
                     + token.Text.Replace("\n", "\\n") + " to be " + TokenType.G3.ToString()
                     , 4097,
                     0, token.StartPos, token.StartPos, token.Length
                     ));
                  return;
               }
               break;
            default:
               tree.Errors.Add(new ParseError(
                  "Syntax error: Excepted "
                  + token.Text.Replace("\n", "\\n") + " to be a valid token"
                  , 2,
                  0, token.StartPos, token.StartPos, token.Length
                  ));
               break;
         }
         parent.Token.UpdateRange(child.Token);
      }

      private void ParseLine(ParseNode parent)
      {
         Token token;

         ParseNode child = parent.CreateNode(
            scanner.GetToken(TokenType.Line), "Line");
         parent.Nodes.Add(child);

         // A line is one GCode followed by NCValues; the do-while parses the first NCValue
         // unconditionally, then keeps going while the next token is a LETTER, so "G1 X5 Y3" gives
         // two values and stops at the next G code or contour keyword.
         ParseGCode(child);
         do
         {
            ParseNCValue(child);
            token = scanner.LookAhead(TokenType.LETTER);
         }
         while (token.Type == TokenType.LETTER);

         parent.Token.UpdateRange(child.Token);
      }

   // End of Class
   }

   // End of Namespace
}
